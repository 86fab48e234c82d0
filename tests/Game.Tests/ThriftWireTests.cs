/*
 * Round-trips thrift messages through TBinaryProtocol over an in-memory TMemoryBuffer. Write
 * serializes a message into a buffer, and Read deserializes those bytes into a fresh instance
 * created with new T(). The tests check that nested structs, maps, lists, struct lists and byte
 * arrays survive, and that unset fields stay unset. They also check that unknown fields, and known
 * fields with a wrong type, are skipped. Cut-off input throws TTransportException.
 */
using System.Collections.Generic;
using com.message.thrift.battle;
using com.message.thrift.city;
using com.model.thrift.game;
using Thrift.Protocol;
using Thrift.Transport;
using Xunit;

namespace Game.Tests
{
	/// <summary>Messages written with the binary protocol and read back into new instances.</summary>
	public class ThriftWireTests
	{
		private static byte[] Write(TBase message)
		{
			TMemoryBuffer buffer = new TMemoryBuffer();
			message.Write(new TBinaryProtocol(buffer));
			// Returns the bytes written so far, which are the whole serialized message.
			return buffer.GetBuffer();
		}

		private static T Read<T>(byte[] bytes) where T : TBase, new()
		{
			T message = new T();
			// Read fills the new instance field by field from the bytes, using the same protocol
			// that wrote them.
			message.Read(new TBinaryProtocol(new TMemoryBuffer(bytes)));
			return message;
		}

		[Fact]
		public void GemOperationKeepsNestedStructAndExtensionMap()
		{
			MGemOperation sent = new MGemOperation();
			sent.GemId = "gem-7";
			sent.OpType = MGemOperationConstants.UPGRADE_GEM;
			sent.GemNum = 3;
			sent.ResNewGem = new DGem();
			sent.ResNewGem.Id_I = "g1";
			sent.ResNewGem.RefId = "1001";
			sent.Extension = new Dictionary<string, byte[]> { { "k", new byte[] { 1, 2, 255 } } };

			MGemOperation got = Read<MGemOperation>(Write(sent));

			Assert.Equal("gem-7", got.GemId);
			// The UPGRADE_GEM constant goes over the wire as the i32 value 1.
			Assert.Equal(1, got.OpType);
			Assert.Equal(3, got.GemNum);
			Assert.Equal("g1", got.ResNewGem.Id_I);
			Assert.Equal("1001", got.ResNewGem.RefId);
			// Fields that were never set come back null, or false in __isset.
			Assert.Null(got.ResOldGem);
			Assert.False(got.__isset.bagId);
			Assert.Equal(new byte[] { 1, 2, 255 }, got.Extension["k"]);
		}

		[Fact]
		public void EnterBattleKeepsListsMapsAndStructLists()
		{
			MEnterBattle sent = new MEnterBattle();
			sent.TeamList = new List<string> { "h1", "h2" };
			sent.UsedFoods = new Dictionary<string, int> { { "f1", 2 } };
			sent.ResPlayerProfile = new DPlayerProfile();
			// -1 and long.MaxValue show that i64 list values keep their sign and full range.
			sent.ResPlayerProfile.CurRes = new List<long> { 5L, -1L, long.MaxValue };
			sent.ResPlayerProfile.CurPower = 12.5;
			sent.ResPlayerProfile.TouchTask = true;
			DFood food = new DFood();
			food.Id_I = "food-1";
			sent.ResFoodList = new List<DFood> { food };

			MEnterBattle got = Read<MEnterBattle>(Write(sent));

			Assert.Equal(new[] { "h1", "h2" }, got.TeamList);
			Assert.Equal(2, got.UsedFoods["f1"]);
			Assert.Equal(new List<long> { 5L, -1L, long.MaxValue }, got.ResPlayerProfile.CurRes);
			Assert.Equal(12.5, got.ResPlayerProfile.CurPower);
			Assert.True(got.ResPlayerProfile.TouchTask);
			Assert.Equal("food-1", Assert.Single(got.ResFoodList).Id_I);
		}

		[Fact]
		public void FieldsTheReaderDoesNotKnowAreSkipped()
		{
			// Builds a struct by hand. Field 50 is a struct that MGemOperation has no field for.
			// It holds a map of string to list of double, then a set, a bool, a byte and an i64,
			// so the reader must skip every one of these nested types.
			TMemoryBuffer buffer = new TMemoryBuffer();
			TBinaryProtocol prot = new TBinaryProtocol(buffer);
			prot.WriteStructBegin(new TStruct("MGemOperation"));
			prot.WriteFieldBegin(new TField("unknownStruct", TType.Struct, 50));
			prot.WriteFieldBegin(new TField("inner", TType.Map, 1));
			prot.WriteMapBegin(new TMap(TType.String, TType.List, 1));
			prot.WriteString("x");
			prot.WriteListBegin(new TList(TType.Double, 2));
			prot.WriteDouble(1.5);
			prot.WriteDouble(2.5);
			prot.WriteFieldBegin(new TField("set", TType.Set, 2));
			prot.WriteSetBegin(new TSet(TType.I16, 1));
			prot.WriteI16(9);
			prot.WriteFieldBegin(new TField("flags", TType.Bool, 3));
			prot.WriteBool(true);
			prot.WriteFieldBegin(new TField("b", TType.Byte, 4));
			prot.WriteByte(-3);
			prot.WriteFieldBegin(new TField("t", TType.I64, 5));
			prot.WriteI64(99L);
			// Ends the nested unknown struct; the outer MGemOperation fields continue after it.
			prot.WriteFieldStop();
			// A known field of the wrong type is skipped too.
			prot.WriteFieldBegin(new TField("gemId", TType.I32, 1));
			prot.WriteI32(7);
			// Field id 4 with type i32 matches gemNum, so this value is read.
			prot.WriteFieldBegin(new TField("gemNum", TType.I32, 4));
			prot.WriteI32(42);
			// Ends the outer struct, which ends Read.
			prot.WriteFieldStop();

			MGemOperation got = Read<MGemOperation>(buffer.GetBuffer());

			Assert.Equal(42, got.GemNum);
			// gemId stays null because its i32 value was skipped and never assigned.
			Assert.Null(got.GemId);
		}

		[Fact]
		public void TruncatedDataThrows()
		{
			MGemOperation sent = new MGemOperation();
			sent.GemId = "gem-7";
			byte[] bytes = Write(sent);
			// A message with only gemId is 13 bytes: a 3-byte field header, a 4-byte length, the 5
			// string bytes and the stop byte. Cutting 3 bytes removes the stop byte and the end of
			// the string, so the read runs out of data.
			byte[] cut = new byte[bytes.Length - 3];
			System.Array.Copy(bytes, cut, cut.Length);

			Assert.Throws<TTransportException>(() => Read<MGemOperation>(cut));
		}
	}
}
