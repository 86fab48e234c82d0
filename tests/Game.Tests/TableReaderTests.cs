/*
 * Parses text config tables with IReaderManager.Reader, feeding it from an in-memory UTF-8 stream,
 * and checks the dictionary that comes back. The first line names the group (the row type). Three
 * header lines and a line of column names follow, then tab-separated rows keyed by their id
 * column. Reading stops at the first blank line. Comma-separated cells fill array columns. An
 * unknown group gives an empty table, and a non-number in an int column throws FormatException.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using com.model.bean.game.spec;
using Xunit;

namespace Game.Tests
{
	/// <summary>Config tables read through IReaderManager, as SettingLoader reads them.</summary>
	public class TableReaderTests
	{
		private static Dictionary<string, object> ReadTable(string text, out string groupName)
		{
			// The using block disposes the reader and its stream once Reader returns.
			using (StreamReader sr = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(text))))
				return IReaderManager.Reader(out groupName, sr);
		}

		[Fact]
		public void RowsAreKeyedByIdWithTypedAndArrayColumns()
		{
			string text = "IGem\n" +
				"names\n" +
				"types\n" +
				"format\n" +
				"id\ticon\ttype\tquality\tupgradeId\tupgradeNeeds\tupgradePrice\tsalePrice\n" +
				"g1\tgem_red\t2\t1\tg2\t3\t1,500\t1,100\n" +
				"g2\tgem_red2\t2\t2\tnull\t0\t1,900\t1,200\n" +
				"\n" +
				"g3\tafter-blank\t2\t3\tnull\t0\t1\t1\n";

			string group;
			Dictionary<string, object> table = ReadTable(text, out group);

			Assert.Equal("IGem", group);
			// g3 comes after the blank line and is not read, so only g1 and g2 are keys.
			Assert.Equal(new[] { "g1", "g2" }, table.Keys);
			IGem gem = (IGem)table["g1"];
			Assert.Equal("gem_red", gem.Icon);
			Assert.Equal(2, gem.Type);
			Assert.Equal("g2", gem.UpgradeId);
			Assert.Equal(3, gem.UpgradeNeeds);
			// The cell "1,500" becomes the int array {1, 500}.
			Assert.Equal(new[] { 1, 500 }, gem.UpgradePrice);
			Assert.Equal(new[] { 1, 200 }, ((IGem)table["g2"]).SalePrice);
		}

		[Fact]
		public void UnknownGroupGivesAnEmptyTable()
		{
			string group;
			Dictionary<string, object> table = ReadTable("INoSuchTable\na\nb\nc\nid\nx1\n", out group);

			Assert.Equal("INoSuchTable", group);
			Assert.Empty(table);
		}

		[Fact]
		public void BadNumberInAnIntColumnThrows()
		{
			string group;
			Assert.Throws<System.FormatException>(() =>
				ReadTable("IGem\na\nb\nc\nid\ttype\ng1\tnot-a-number\n", out group));
		}
	}
}
