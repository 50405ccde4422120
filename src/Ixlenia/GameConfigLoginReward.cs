/*
 * One login reward entry in the loginRewards list of GameConfigAll: an id plus a repeated list of
 * GameConfigReward items, each a type and value pair.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Ixlenia
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameConfigLoginReward")]
  public class GameConfigLoginReward : global::ProtoBuf.IExtensible
  {
    public GameConfigLoginReward() {}
    /// <summary>
    /// Declared ahead of uId but serialized as tag 2, because only tag numbers set field order. The
    /// list has no setter and is filled in place, so an entry with no rewards on the wire leaves it
    /// empty, not null.
    /// </summary>
    private readonly List<global::Ixlenia.GameConfigReward> _rewards = new List<global::Ixlenia.GameConfigReward>();
    
    private int _uId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int uId
    {
      get { return _uId; }
      set { _uId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::Ixlenia.GameConfigReward> rewards
    {
      get { return _rewards; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
