/*
 * Checks the GameUtil helpers (formatting, JSON, time, arrays, streams), the MD5, DES, XOR and
 * Base64 helpers and the protobuf config classes, with no scene involved. The assembly attribute
 * turns off parallel test runs, so tests in every class that share the Game host and PlayerPrefs
 * run one at a time. Proto and Read round-trip objects through protobuf-net via MemoryStream, and
 * Node's self-reference is used to make JSON serialization fail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Ixlenia;
using ProtoBuf;
using Xunit;
using static GameUtil;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

public class CoreTests
{
    class Node { public Node Next; }

    /// <summary>
    /// ToArray returns every byte written, whatever the stream position is after Serialize.
    /// </summary>
    static byte[] Proto<T>(T o) { var ms = new MemoryStream(); Serializer.Serialize(ms, o); return ms.ToArray(); }
    static T Read<T>(byte[] b) => Serializer.Deserialize<T>(new MemoryStream(b));

    [Fact]
    public void Format_FillsEachOverload_AndNullGivesEmpty()
    {
        Assert.Equal("a1", Format("a{0}", 1));
        Assert.Equal("1-2", Format("{0}-{1}", 1, 2));
        Assert.Equal("123", Format("{0}{1}{2}", 1, 2, 3));
        Assert.Equal("1234", Format("{0}{1}{2}{3}", 1, 2, 3, 4));
        // A null format or a null argument array gives an empty string rather than an exception.
        Assert.Equal("", Format(null, 1));
        Assert.Equal("", Format("{0}", (object[])null));
    }

    [Fact]
    public void Format_WorksOnAThreadOtherThanTheFirstCaller()
    {
        // Format is first called on the test thread, then on a new thread. An exception on a bare
        // thread would otherwise go unhandled, so it is caught, stored and asserted after Join.
        Format("{0}", 0);
        string r = null;
        Exception err = null;
        var t = new System.Threading.Thread(() => { try { r = Format("{0}", 1); } catch (Exception e) { err = e; } });
        t.Start();
        t.Join();
        Assert.Null(err);
        Assert.Equal("1", r);
    }

    [Fact]
    public void GetDeviceIdfa_GivesTheSameIdEachCall()
    {
        Assert.Equal(GetDeviceIdfa(), GetDeviceIdfa());
    }

    [Fact]
    public void ConvertKeyValue2Json_PairsBecomeObject_BadCountGivesEmpty()
    {
        // Arguments pair up as key, value; the quote inside a value is escaped in the output.
        Assert.Equal("{\"unitId\":\"a\\\"b\",\"isRewarded\":\"true\"}",
            ConvertKeyValue2Json("unitId", "a\"b", "isRewarded", "true"));
        // An odd argument count or no arguments gives an empty string; a repeated key throws
        // ArgumentException.
        Assert.Equal("", ConvertKeyValue2Json("unitId"));
        Assert.Equal("", ConvertKeyValue2Json());
        Assert.Throws<ArgumentException>(() => ConvertKeyValue2Json("k", "1", "k", "2"));
    }

    [Fact]
    public void MD5_MatchesSystemHash_InEachForm()
    {
        // Convert.ToHexString gives uppercase hex, so MD5Encrypt is expected in uppercase, while
        // GetMD5Hash returns lowercase.
        var hex = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes("中文")));
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5Util.GetMD5Hash("abc"));
        Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", MD5Util.GetMD5Hash(""));
        Assert.Equal(hex, MD5Util.MD5Encrypt("中文"));
        // A length of 16 keeps the first 16 hex characters of the full 32.
        Assert.Equal(hex.Substring(0, 16), MD5Util.MD5Encrypt("中文", 16));
        Assert.Equal(Convert.ToHexString(MD5.HashData(Encoding.Unicode.GetBytes("中文"))),
            MD5Util.MD5Encrypt("中文", Encoding.Unicode));
        Assert.Equal(MD5.HashData(Encoding.UTF8.GetBytes("abc")), MD5Util.MD5Byte("abc", Encoding.UTF8));
        // Empty input gives null from MD5Encrypt, although GetMD5Hash("") returns the empty-string
        // digest.
        Assert.Null(MD5Util.MD5Encrypt(""));
        Assert.Null(MD5Util.MD5Byte(null, Encoding.UTF8));
    }

    [Fact]
    public void DES_EncryptsWithKeyAndIv_DecryptsBack_RejectsBadInput()
    {
        var des = DES.Create();
        var plain = Encoding.UTF8.GetBytes("hello 中文");
        // The expected text comes from .NET's DES with the same ASCII key and IV and default
        // cipher settings, encoded as Base64.
        var expected = Convert.ToBase64String(des.CreateEncryptor(Encoding.ASCII.GetBytes("YOUR_KEY"),
            Encoding.ASCII.GetBytes("YOUR_IV_")).TransformFinalBlock(plain, 0, plain.Length));
        Assert.Equal(expected, StringSecurity.DESEncrypt("hello 中文"));
        Assert.Equal("hello 中文", StringSecurity.DESDecrypt(expected));
        Assert.Equal("", StringSecurity.DESDecrypt(StringSecurity.DESEncrypt("")));
        // Text that is not Base64 fails while decoding; five bytes are not a whole 8-byte DES
        // block, so decryption throws a cryptographic error.
        Assert.Throws<FormatException>(() => StringSecurity.DESDecrypt("not base64!"));
        Assert.ThrowsAny<CryptographicException>(() =>
            StringSecurity.DESDecrypt(Convert.ToBase64String(new byte[] { 1, 2, 3, 4, 5 })));
    }

    [Fact]
    public void Xor_CyclesKey_HonoursLength_AndRejectsBadKey()
    {
        var src = new byte[] { 1, 2, 3, 4, 5 };
        var key = new byte[] { 0xFF, 0x0F };
        var enc = Encryption.GetXorBytes(src, key);
        // The key repeats over the source: 1^0xFF=0xFE, 2^0x0F=0x0D, 3^0xFF=0xFC, and so on.
        Assert.Equal(new byte[] { 0xFE, 0x0D, 0xFC, 0x0B, 0xFA }, enc);
        // GetXorBytes returns a new array and leaves its source untouched; applying the same key
        // again restores the original.
        Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, src);
        Assert.Equal(src, Encryption.GetXorBytes(enc, key));
        // With a length of 2, only the first two bytes are XORed and the rest are copied as they
        // are.
        Assert.Equal(new byte[] { 0xFE, 0x0D, 3, 4, 5 }, Encryption.GetXorBytes(src, key, 2));
        // The Self variant changes the array in place.
        Encryption.GetSelfXorBytes(src, key);
        Assert.Equal(enc, src);

        var big = new byte[300];
        Encryption.GetQuickSelfXorBytes(big, new byte[] { 7 });
        // The quick variant changes the first 220 bytes of this 300-byte array and leaves the rest
        // zero.
        Assert.Equal(220, big.Count(b => b == 7));
        Assert.All(big.Skip(220), b => Assert.Equal(0, b));

        Assert.Null(Encryption.GetXorBytes(null, key));
        // A null key and an empty key each throw a plain Exception with its own message.
        Assert.Equal("Code is invalid.", Assert.Throws<Exception>(() => Encryption.GetXorBytes(src, null)).Message);
        Assert.Equal("Code length is invalid.", Assert.Throws<Exception>(() => Encryption.GetXorBytes(src, new byte[0])).Message);
    }

    [Fact]
    public void Base64_EncodesTwice_AndDecodesBack()
    {
        // The text is encoded twice: "abc" becomes "YWJj", which becomes "WVdKag==". Decoding
        // undoes both steps.
        Assert.Equal("WVdKag==", Base64Encode("abc"));
        Assert.Equal("NUxpdDVwYUg=", Base64Encode("中文"));
        Assert.Equal("中文", Base64Decode("NUxpdDVwYUg="));
        Assert.Throws<FormatException>(() => Base64Decode("!!"));
    }

    [Fact]
    public void Time_ConvertsTimestamps()
    {
        // The seconds-based round trip compares against midnight of 2021-01-01 with no time-zone
        // shift in either direction.
        Assert.Equal(1609459200L, Time.GetTimeStampByDateTime(new DateTime(2021, 1, 1)));
        Assert.Equal(new DateTime(2021, 1, 1), Time.GetDateTimeByTimeStamp(1609459200));
        // With the millisecond flag, the value is read as milliseconds, so the extra 123 becomes
        // milliseconds.
        Assert.Equal(new DateTime(2021, 1, 1, 0, 0, 0, 123), Time.GetDateTimeByTimeStamp(1609459200123, true));
        Assert.InRange(Time.GetTimeStampByUtcNow() - DateTimeOffset.UtcNow.ToUnixTimeSeconds(), -1, 1);
        Assert.Equal(new DateTimeOffset(DateTime.UtcNow.Date, TimeSpan.Zero).ToUnixTimeMilliseconds(),
            Time.GetZeroMillisecondsByUtcNow());
        // Seconds elapsed today plus seconds left today make one day, 86400, with one second of
        // slack for the clock ticking between the calls.
        Assert.InRange(Time.GetTotalSecondNow() + Time.GetTotalLeftSecondNow(), 86399, 86401);
    }

    [Fact]
    public void Time_FormatsDurationsByRange()
    {
        // 754 s is 12 min 34 s, and both parts are padded to two digits.
        Assert.Equal("12:34", Time.GetTimeStrToMMSS(754));
        Assert.Equal("00:05", Time.GetTimeStrToMMSS(5));
        // 90000 s, more than a day, gives whole days (1); exactly 86400 gives 24 in the hour form,
        // so days start only above one day.
        Assert.Equal("1 天", Time.GetTimeStr(90000));
        Assert.Equal("24 小时", Time.GetTimeStr(86400));
        Assert.Equal("59:59", Time.GetTimeStr(3599));
        // Under an hour the minutes are not padded: 65 s gives "1:05".
        Assert.Equal("1:05", Time.GetTimeStr(65));
    }

    [Fact]
    public void ArrayHelpers_CombineIndexCheckConvertShuffle()
    {
        // Gives the union in first-seen order without duplicates: [1,2,2] and [3,1,4] give
        // 1,2,3,4.
        Assert.Equal(new[] { 1, 2, 3, 4 }, CombineArray2List(new[] { 1, 2, 2 }, new[] { 3, 1, 4 }));
        Assert.Equal("b", GetIndex(new[] { "a", "b" }, 1));
        // An out-of-range index, a negative index or a null array gives the default value instead
        // of throwing.
        Assert.Null(GetIndex(new[] { "a", "b" }, 2));
        Assert.Null(GetIndex(new[] { "a" }, -1));
        Assert.Null(GetIndex<string>(null, 0));
        Assert.True(CheckArrayLengthEqual(new int[2], new string[2]));
        Assert.False(CheckArrayLengthEqual(new int[2], new string[3]));
        // A non-array argument makes the check false; with no arguments it is true.
        Assert.False(CheckArrayLengthEqual(new int[2], 5));
        Assert.True(CheckArrayLengthEqual());
        // Each sbyte keeps its bit pattern: -1 becomes 255 and -128 becomes 128.
        Assert.Equal(new byte[] { 255, 128, 0, 127 }, ConvertSbyteArray2byteArray(new sbyte[] { -1, -128, 0, 127 }));
        var list = Enumerable.Range(0, 50).ToList();
        var shuffled = ListRandom(list);
        // ListRandom shuffles in place and returns the same list, with the same elements in a new
        // order.
        Assert.Same(list, shuffled);
        Assert.Equal(Enumerable.Range(0, 50), shuffled.OrderBy(i => i));
    }

    [Fact]
    public void CopyStream_CopiesAllOrOnlyTotalLength()
    {
        var data = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
        var all = new MemoryStream();
        CopyStream(new MemoryStream(data), all);
        Assert.Equal(data, all.ToArray());
        var input = new MemoryStream(data);
        var part = new MemoryStream();
        CopyStream(input, part, 2500);
        Assert.Equal(data.Take(2500), part.ToArray());
        // Given a total length, exactly that many bytes are read: the input stops at 2500 with
        // nothing read past it.
        Assert.Equal(2500, input.Position);
    }

    [Fact]
    public void JsonUtlis_DictionaryToJsonAndBack()
    {
        var json = JsonUtlis.DicToJson(new Dictionary<int, string> { { 1, "a" }, { 20, "b" } });
        // Integer keys are written as JSON strings and parsed back into int, uint or string keys.
        Assert.Equal("{\"1\":\"a\",\"20\":\"b\"}", json);
        Assert.Equal(new Dictionary<int, string> { { 1, "a" }, { 20, "b" } }, JsonUtlis.JsonToDic<int, string>(json));
        Assert.Equal(3, JsonUtlis.JsonToDic<uint, int>("{\"7\":3}")[7u]);
        Assert.Equal(3, JsonUtlis.JsonToDic<string, int>("{\"k\":3}")["k"]);
    }

    [Fact]
    public void JsonUtlis_FailuresGiveEmptyOrPartialResults()
    {
        var loop = new Node();
        loop.Next = loop;
        // A self-referencing value makes serialization fail, which gives an empty string.
        Assert.Equal("", JsonUtlis.DicToJson(new Dictionary<string, Node> { { "a", loop } }));
        // long keys and truncated JSON both give an empty dictionary.
        Assert.Empty(JsonUtlis.JsonToDic<long, int>("{\"1\":3}"));
        Assert.Empty(JsonUtlis.JsonToDic<int, int>("{\"1\":"));
        // Parsing stops at the non-numeric key "x": the entry before it is kept, and the one after
        // it is lost.
        Assert.Equal(new Dictionary<int, int> { { 1, 10 } }, JsonUtlis.JsonToDic<int, int>("{\"1\":10,\"x\":20,\"3\":30}"));
    }

    [Fact]
    public void MultiKeyDictionary_IndexerAddsInnerTable_ContainsKeyDoesNot()
    {
        var m = new MultiKeyDictionary<int, string, int>();
        // Reading m[1] creates the inner table, so the assignment succeeds without any separate
        // add.
        m[1]["a"] = 5;
        Assert.True(m.ContainsKey(1, "a"));
        Assert.False(m.ContainsKey(1, "b"));
        // ContainsKey on a missing outer key does not create one, so the count stays at one.
        Assert.False(m.ContainsKey(2, "a"));
        Assert.Single(m);
        // Reading m[3] creates an empty inner table, which raises the count to two.
        Assert.Empty(m[3]);
        Assert.Equal(2, m.Count);
    }

    [Fact]
    public void GameConfigAll_ListsReadBackFromProtobuf()
    {
        var all = new GameConfigAll { constants = new GameConfigConstant { ITEM_COIN = 5, LB_FREE = "免费" } };
        var login = new GameConfigLoginReward { uId = 1 };
        login.rewards.Add(new GameConfigReward { type = 2, value = 2.5f });
        login.rewards.Add(new GameConfigReward { type = 3, value = 10 });
        all.loginRewards.Add(login);
        all.loginRewards.Add(new GameConfigLoginReward { uId = 2 });
        all.inits.Add(new GameConfigInit { uID = 1, type = 4, value = -7 });
        all.freeRewards.Add(new GameConfigFreeReward { uId = 9, RewardType = 3, value = 0.5f, weight = 40 });
        all.rewardLuckys.Add(new GameConfigRewardLucky());

        var back = Read<GameConfigAll>(Proto(all));
        Assert.Equal(5, back.constants.ITEM_COIN);
        Assert.Equal("免费", back.constants.LB_FREE);
        Assert.Equal(new[] { 1, 2 }, back.loginRewards.Select(l => l.uId));
        Assert.Equal(new[] { (2, 2.5f), (3, 10f) }, back.loginRewards[0].rewards.Select(r => (r.type, r.value)));
        // A reward list left empty and a default-built element both survive the round trip as list
        // entries.
        Assert.Empty(back.loginRewards[1].rewards);
        Assert.Equal(-7, back.inits.Single().value);
        Assert.Equal((3, 0.5f, 40), (back.freeRewards[0].RewardType, back.freeRewards[0].value, back.freeRewards[0].weight));
        Assert.Single(back.rewardLuckys);
        // Empty input gives a GameConfigAll whose constants are null.
        Assert.Null(Read<GameConfigAll>(new byte[0]).constants);
    }

    [Fact]
    public void GameConfig_RequiredZeroIsWritten()
    {
        // Fields left at zero are still written, so a new object does not serialize to nothing.
        Assert.Equal(new byte[] { 0x08, 0x00 }, Proto(new GameConfigRandomReward()));
        Assert.Equal(new byte[] { 0x08, 0x00, 0x10, 0x00, 0x18, 0x00 }, Proto(new GameConfigInit()));
        Assert.Equal(0, Read<GameConfigRandomReward>(new byte[] { 0x08, 0x00 }).weight);
    }

    [Fact]
    public void GameConfigRewardBox_EnumUsesWireValues()
    {
        var bytes = Proto(new GameConfigRewardBox { uId = 3, RewardType = GameConfigRewardBox.REWARDTYPE.RANDOM });
        Assert.Equal(new byte[] { 0x08, 0x03, 0x10, 0x00, 0x18, 0x00, 0x20, 0x01 }, bytes);
        Assert.Equal(GameConfigRewardBox.REWARDTYPE.RANDOM, Read<GameConfigRewardBox>(bytes).RewardType);
        // Bytes with no RewardType field read back as LIST, the default.
        Assert.Equal(GameConfigRewardBox.REWARDTYPE.LIST, Read<GameConfigRewardBox>(new byte[] { 0x08, 0x03 }).RewardType);
    }

    [Fact]
    public void GameConfig_UnknownFieldsKeptInExtensionObject()
    {
        var bytes = Proto(new GameConfigInit { uID = 4, type = 5, value = 6 });
        // GameConfigInit bytes read as a GameConfigRandomReward: uID shares its field number with
        // weight, so weight is 4. Field 2 is unknown to this type and is kept through Extensible,
        // so writing it again gives the same bytes.
        var rr = Read<GameConfigRandomReward>(bytes);
        Assert.Equal(4, rr.weight);
        Assert.Equal(5, Extensible.GetValue<int>(rr, 2));
        Assert.Equal(bytes, Proto(rr));
    }
}
