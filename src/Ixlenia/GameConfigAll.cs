/*
 * Holds a whole game configuration as one protobuf-net message. It has a single optional
 * GameConfigConstant block plus five repeated lists of reward and init records, and each list
 * element is its own nested message. Reading this root fills every nested type in these files, so
 * the tag numbers here and in the element classes together set the wire layout. The list
 * properties have no setters, so the serializer adds decoded elements into the lists the field
 * initializers already created. Fields this contract does not know are kept in the extension
 * object, so they survive a read and write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Ixlenia
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameConfigAll")]
  public class GameConfigAll : global::ProtoBuf.IExtensible
  {
    public GameConfigAll() {}
    
    /// <summary>
    /// This is optional and starts as null, so a message without tag 1 leaves it null and callers
    /// must check it before reading constants.
    /// </summary>
    private Ixlenia.GameConfigConstant _constants = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"constants", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Ixlenia.GameConfigConstant constants
    {
      get { return _constants; }
      set { _constants = value; }
    }
    /// <summary>
    /// Tags 2 through 6 are repeated fields. Element order on the wire is kept, and merging into an
    /// instance that already has items appends to them instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Ixlenia.GameConfigRewardLucky> _rewardLuckys = new global::System.Collections.Generic.List<Ixlenia.GameConfigRewardLucky>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rewardLuckys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Ixlenia.GameConfigRewardLucky> rewardLuckys
    {
      get { return _rewardLuckys; }
    }
  
    private readonly global::System.Collections.Generic.List<Ixlenia.GameConfigLoginReward> _loginRewards = new global::System.Collections.Generic.List<Ixlenia.GameConfigLoginReward>();
    [global::ProtoBuf.ProtoMember(3, Name=@"loginRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Ixlenia.GameConfigLoginReward> loginRewards
    {
      get { return _loginRewards; }
    }
  
    private readonly global::System.Collections.Generic.List<Ixlenia.GameConfigRewardBox> _rewardBoxs = new global::System.Collections.Generic.List<Ixlenia.GameConfigRewardBox>();
    [global::ProtoBuf.ProtoMember(4, Name=@"rewardBoxs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Ixlenia.GameConfigRewardBox> rewardBoxs
    {
      get { return _rewardBoxs; }
    }
  
    private readonly global::System.Collections.Generic.List<Ixlenia.GameConfigFreeReward> _freeRewards = new global::System.Collections.Generic.List<Ixlenia.GameConfigFreeReward>();
    [global::ProtoBuf.ProtoMember(5, Name=@"freeRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Ixlenia.GameConfigFreeReward> freeRewards
    {
      get { return _freeRewards; }
    }
  
    private readonly global::System.Collections.Generic.List<Ixlenia.GameConfigInit> _inits = new global::System.Collections.Generic.List<Ixlenia.GameConfigInit>();
    [global::ProtoBuf.ProtoMember(6, Name=@"inits", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Ixlenia.GameConfigInit> inits
    {
      get { return _inits; }
    }
  
    /// <summary>
    /// Starts null and is created by Extensible.GetExtensionObject only when createIfMissing is
    /// true; it carries unknown fields so they are written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
