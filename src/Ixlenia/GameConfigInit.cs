/*
 * One init record in the inits list of GameConfigAll. It pairs an integer type with an integer
 * value under an id, and all three fields are required varints.
 */
using System;
using ProtoBuf;
namespace Ixlenia
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameConfigInit")]
  public class GameConfigInit : global::ProtoBuf.IExtensible
  {
    public GameConfigInit() {}
    
    private int _uID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int uID
    {
      get { return _uID; }
      set { _uID = value; }
    }
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// This value is an int, unlike the float value members of GameConfigReward and
    /// GameConfigFreeReward, so it cannot hold a fractional amount such as 2.5.
    /// </summary>
    private int _value = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int value
    {
      get { return _value; }
      set { _value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
