/*
 * Holds only a required integer weight and is the element type of the randomRewards list of
 * GameConfigRewardBox.
 */
using System;
using ProtoBuf;
namespace Ixlenia
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameConfigRandomReward")]
  public class GameConfigRandomReward : global::ProtoBuf.IExtensible
  {
    public GameConfigRandomReward() {}
    
    private int _weight = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weight
    {
      get { return _weight; }
      set { _weight = value; }
    }
    /// <summary>
    /// Keeps fields unknown to this contract, so extra tags in a message survive a read and write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
