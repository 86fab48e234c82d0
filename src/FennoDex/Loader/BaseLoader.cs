/*
 * Picks a loader class from a file's extension and runs it, either on a file under the persistent
 * data folder or on a body fetched over HTTP. The extension is title-cased and suffixed with
 * "Loader". The new loader gets the file name before any load method runs, because subclasses
 * derive their Config keys from it. A downloaded XML body is saved to disk and parsed as a stream,
 * while other types go to LoadFromBytes.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Threading;
using FennoDex.Log;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Util;
using UnityEngine;
#endregion
namespace FennoDex.Loader
{
    public abstract class BaseLoader:ILoader
    {
        protected Callback callback;
        protected string luaFunc;
        protected string url;
        protected string fileName;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        #region Static
        public static ILoader loadFromLocal(string fileName)
        {
            string[] array = fileName.Split('.');
            ILoader loader=null;
            // For example, "item.json" ends in "json", which becomes "JsonLoader". Type.GetType is
            // given an unqualified name, which matches the loaders declared outside any namespace.
            string classStr = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(array[array.Length - 1]) + "Loader";
            loader = Activator.CreateInstance(Type.GetType(classStr)) as ILoader;
            BaseLoader baseLoader = loader as BaseLoader;
            if (baseLoader != null)
            {
                baseLoader.fileName = fileName;
            }
            // This path ends with a slash because TxtLoader appends the file name to it directly.
            loader.loadFromFile(UnityEngine.Application.persistentDataPath + "/download/config/", fileName);
            return loader;
        }

        public static ILoader load(string url, string fileName, Callback callback)
        {
            string[] array = fileName.Split('.');
            string classStr = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(array[array.Length - 1]) + "Loader";
            // The class must derive from BaseLoader, otherwise the as-cast yields null and the
            // field assignments below throw.
            BaseLoader loader = Activator.CreateInstance(Type.GetType(classStr)) as BaseLoader;
            loader.callback = callback;
            loader.url = url;
            loader.fileName = fileName;
            FileRequest req = FileRequest.createInstance();
            req.Url = url;
            var reqData = req.RequestData as Dictionary<string, string>;
            reqData.Add("fileName", fileName);
            // The response is handled on this same instance, so hanleMessage reads the callback,
            // url and fileName set above.
            req.HandleMessage = loader.hanleMessage ;
            HttpTransport.Instance.post(req);

            return loader;
        }

        /// <summary>
        /// Runs when the request completes. XML bodies are also saved under download/config before
        /// parsing, where loadFromLocal can read them later. Any other body goes straight to
        /// LoadFromBytes. The callback fires after parsing, and not at all when the response is
        /// null.
        /// </summary>
        private void hanleMessage(IRequest req)
        {
            if (req.ResponseData != null)
            {
                using (var stream =  req.ResponseData as System.IO.MemoryStream )
                {
                    if (!fileName.EndsWith(".xml"))
                    {
                        LoadFromBytes(stream.ToArray());
                        if (callback != null)
                        {
                            callback(fileName);
                        }
                    }
                    else
                    {
                        var bys = stream.ToArray();
                        FileUtil.CreateBinaryFile(UnityEngine.Application.persistentDataPath + "/download/config/", fileName, bys);
                        // Hands over a fresh stream starting at position zero, separate from the
                        // response stream that the outer using disposes.
                        using (var memStream = new System.IO.MemoryStream(bys))
                        {
                            loadFromStream(memStream);
                        }
                        if (callback != null)
                        {
                            callback(fileName);
                        }
                    }
                    
                }
            }
            else
            {
                Logger.e("config file content is empty.");
            }
        }

        /// <summary>
        /// Saves a downloaded file under download/config without parsing it, then calls back with
        /// the name. A null response only logs an error.
        /// </summary>
        public static void downLoadFile(string url, string fileName, Callback callback)
        {
            FileRequest req = FileRequest.createInstance();
            req.Url = url;
            var reqData = req.RequestData as Dictionary<string, string>;
            reqData.Add("fileName", fileName);
            req.HandleMessage = (IRequest request) => {
                if (request.ResponseData != null)
                {
                    using (var stream = request.ResponseData as System.IO.MemoryStream)
                    {
                        var bys = stream.ToArray();
                        FileUtil.CreateBinaryFile(UnityEngine.Application.persistentDataPath + "/download/config/", fileName, bys);
                        if (callback != null)
                        {
                            callback(fileName);
                        }
                    }
                }
                else
                {
                    Logger.e("config file content is empty.");
                }
            };

            HttpTransport.Instance.post(req);
        }
        #endregion
        protected BaseLoader()
        {
        }
        /// <summary>
        /// The default load methods do nothing, so a subclass that does not override one ignores
        /// that input.
        /// </summary>
        public virtual void loadFromFile(string path, string filePathName)
        {
        }
        public virtual void loadFromStream(System.IO.Stream stream)
        {
        }
        public virtual void LoadFromBytes(byte[] datas)
        {
            
        }
    }
}
