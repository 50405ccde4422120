/*
 * One weighted free-reward entry from the freeRewards list of GameConfigAll: an id, an integer
 * reward type, a float value and an integer weight, all four required on the wire.
 */
using System;
using ProtoBuf;

namespace Ixlenia
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameConfigFreeReward")]
  public class GameConfigFreeReward : global::ProtoBuf.IExtensible
  {
    public GameConfigFreeReward() {}
    
    private int _uId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int uId
    {
      get { return _uId; }
      set { _uId = value; }
    }
    private int _RewardType = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"RewardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardType
    {
      get { return _RewardType; }
      set { _RewardType = value; }
    }
    /// <summary>
    /// FixedSize stores the float as exactly four bytes, so a fraction such as 1.5 survives
    /// unchanged. Whole numbers above 16,777,216 can lose precision.
    /// </summary>
    private float _value = default(float);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float value
    {
      get { return _value; }
      set { _value = value; }
    }
    /// <summary>
    /// The weight is a bare int with no range check, so zero or negative weights are kept as read.
    /// </summary>
    private int _weight = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weight
    {
      get { return _weight; }
      set { _weight = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
