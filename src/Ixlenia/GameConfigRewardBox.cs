/*
 * Describes one reward box in the rewardBoxs list of GameConfigAll. It holds an id, a star count,
 * a coin amount, a REWARDTYPE selector, a fixed rewards list and a weighted randomRewards list.
 * Both lists always exist and are serialized whenever they hold items. The class itself does not
 * use RewardType to empty or ignore either list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Ixlenia
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameConfigRewardBox")]
  public class GameConfigRewardBox : global::ProtoBuf.IExtensible
  {
    public GameConfigRewardBox() {}
    private readonly List<global::Ixlenia.GameConfigReward> _rewards = new List<global::Ixlenia.GameConfigReward>();
    
    private int _uId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int uId
    {
      get { return _uId; }
      set { _uId = value; }
    }
    private int _starCnt = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"starCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int starCnt
    {
      get { return _starCnt; }
      set { _starCnt = value; }
    }
    private int _rewardCoin = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"rewardCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rewardCoin
    {
      get { return _rewardCoin; }
      set { _rewardCoin = value; }
    }
    /// <summary>
    /// The enum is sent as a varint of its ProtoEnum value, and a new instance defaults to LIST,
    /// value 0.
    /// </summary>
    private global::Ixlenia.GameConfigRewardBox.REWARDTYPE _RewardType = default(global::Ixlenia.GameConfigRewardBox.REWARDTYPE);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"RewardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::Ixlenia.GameConfigRewardBox.REWARDTYPE RewardType
    {
      get { return _RewardType; }
      set { _RewardType = value; }
    }
    /// <summary>
    /// This is get-only, so the serializer appends decoded GameConfigReward entries to the list
    /// held in the field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::Ixlenia.GameConfigReward> rewards
    {
      get { return _rewards; }
    }
    /// <summary>
    /// Declared after the other members but tagged 6. Like rewards it is get-only, so decoded
    /// entries are appended to this instance.
    /// </summary>
    private readonly List<global::Ixlenia.GameConfigRandomReward> _randomRewards = new List<global::Ixlenia.GameConfigRandomReward>();
    [global::ProtoBuf.ProtoMember(6, Name=@"randomRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::Ixlenia.GameConfigRandomReward> randomRewards
    {
      get { return _randomRewards; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    /// <summary>
    /// The ProtoEnum values 0 and 1 are what go on the wire. Renaming a member leaves binary data
    /// readable, but changing its Value does not.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"REWARDTYPE")]
    public enum REWARDTYPE
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"LIST", Value=0)]
      LIST = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RANDOM", Value=1)]
      RANDOM = 1
    }
  
  }
}
