/*
 * A protobuf-net contract with no fields of its own; through IExtensible, the extension object
 * keeps unknown fields met while deserializing so they are written back on serializing.
 */
using System;
using ProtoBuf;

namespace Ixlenia
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameConfigRewardLucky")]
  public class GameConfigRewardLucky : global::ProtoBuf.IExtensible
  {
    public GameConfigRewardLucky() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
