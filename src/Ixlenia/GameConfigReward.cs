/*
 * A single type and value pair, used as the element of the rewards lists in GameConfigLoginReward
 * and GameConfigRewardBox.
 */
using System;
using ProtoBuf;
namespace Ixlenia
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameConfigReward")]
  public class GameConfigReward : global::ProtoBuf.IExtensible
  {
    public GameConfigReward() {}
    
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// The float is always written as four fixed bytes. For example, a value of 100 costs four
    /// bytes here, while an int varint would take one.
    /// </summary>
    private float _value = default(float);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float value
    {
      get { return _value; }
      set { _value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
