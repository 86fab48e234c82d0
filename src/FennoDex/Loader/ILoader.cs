using System.IO;

namespace FennoDex.Loader
{
    /// <summary>
    /// Called with the file name once a downloaded config file is loaded.
    /// </summary>
    public delegate void Callback(string fileName);

    /// <summary>
    /// Reads one kind of config file (by extension) from a path or a stream.
    /// </summary>
    public interface ILoader
    {
        string FileName { get; set; }

        void loadFromFile(string path, string filePathName);

        void loadFromStream(Stream stream);
    }
}
