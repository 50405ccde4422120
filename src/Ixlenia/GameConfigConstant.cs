/*
 * Carries one flat set of game constants as a protobuf-net message: tags 1 to 11 are integers and
 * tags 12 to 22 are strings. GameConfigAll holds at most one instance in its constants field.
 * Every member is marked IsRequired, so the serializer writes each one even when it still holds
 * its default. There are no computed members and no checks, so any value read from the wire is
 * stored as is.
 */
using System;
using ProtoBuf;
namespace Ixlenia
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameConfigConstant")]
  public class GameConfigConstant : global::ProtoBuf.IExtensible
  {
    public GameConfigConstant() {}
    
    /// <summary>
    /// Integer members use TwosComplement, the plain varint form. A value of 1 takes one byte and
    /// 300 takes two, but any negative value takes ten bytes because it is sign-extended to 64
    /// bits.
    /// </summary>
    private int _ITEM_UNKNOW_REDPACK = default(int);
    /// <summary>
    /// Tag numbers, not property names or declaration order, identify fields on the wire.
    /// Renumbering any member breaks reading of data written with the old numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ITEM_UNKNOW_REDPACK", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ITEM_UNKNOW_REDPACK
    {
      get { return _ITEM_UNKNOW_REDPACK; }
      set { _ITEM_UNKNOW_REDPACK = value; }
    }
    private int _ITEM_REDPACK = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ITEM_REDPACK", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ITEM_REDPACK
    {
      get { return _ITEM_REDPACK; }
      set { _ITEM_REDPACK = value; }
    }
    private int _ITEM_COIN = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ITEM_COIN", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ITEM_COIN
    {
      get { return _ITEM_COIN; }
      set { _ITEM_COIN = value; }
    }
    private int _ITEM_LIVE = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ITEM_LIVE", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ITEM_LIVE
    {
      get { return _ITEM_LIVE; }
      set { _ITEM_LIVE = value; }
    }
    private int _ITEM_STAR = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ITEM_STAR", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ITEM_STAR
    {
      get { return _ITEM_STAR; }
      set { _ITEM_STAR = value; }
    }
    /// <summary>
    /// Like every integer member here it defaults to zero, so a new instance with the member never
    /// set reads as zero.
    /// </summary>
    private int _ITEM_BOOSTER_TYPE_HORIZONTAL_BOMB = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"ITEM_BOOSTER_TYPE_HORIZONTAL_BOMB", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ITEM_BOOSTER_TYPE_HORIZONTAL_BOMB
    {
      get { return _ITEM_BOOSTER_TYPE_HORIZONTAL_BOMB; }
      set { _ITEM_BOOSTER_TYPE_HORIZONTAL_BOMB = value; }
    }
    private int _ITEM_VERTICAL_BOMB = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"ITEM_VERTICAL_BOMB", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ITEM_VERTICAL_BOMB
    {
      get { return _ITEM_VERTICAL_BOMB; }
      set { _ITEM_VERTICAL_BOMB = value; }
    }
    private int _ITEM_DYNAMITE = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"ITEM_DYNAMITE", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ITEM_DYNAMITE
    {
      get { return _ITEM_DYNAMITE; }
      set { _ITEM_DYNAMITE = value; }
    }
    private int _ITEM_COLOR_BOMB = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"ITEM_COLOR_BOMB", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ITEM_COLOR_BOMB
    {
      get { return _ITEM_COLOR_BOMB; }
      set { _ITEM_COLOR_BOMB = value; }
    }
    /// <summary>
    /// No range check is made, so a zero or negative amount read from the wire is kept unchanged.
    /// </summary>
    private int _COIN_COST_FULL_VIT = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"COIN_COST_FULL_VIT", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int COIN_COST_FULL_VIT
    {
      get { return _COIN_COST_FULL_VIT; }
      set { _COIN_COST_FULL_VIT = value; }
    }
    private int _COIN_COST_BUY_HINT = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"COIN_COST_BUY_HINT", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int COIN_COST_BUY_HINT
    {
      get { return _COIN_COST_BUY_HINT; }
      set { _COIN_COST_BUY_HINT = value; }
    }
    /// <summary>
    /// String members start as null, not empty. An instance built in code without setting them
    /// holds nulls that readers must handle.
    /// </summary>
    private string _LOTTERY_MAN_REPLACE = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"LOTTERY_MAN_REPLACE", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string LOTTERY_MAN_REPLACE
    {
      get { return _LOTTERY_MAN_REPLACE; }
      set { _LOTTERY_MAN_REPLACE = value; }
    }
    private string _LB_NO_MOVES_TITLE = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"LB_NO_MOVES_TITLE", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string LB_NO_MOVES_TITLE
    {
      get { return _LB_NO_MOVES_TITLE; }
      set { _LB_NO_MOVES_TITLE = value; }
    }
    private string _LB_NO_MOVES_DESC = null;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"LB_NO_MOVES_DESC", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string LB_NO_MOVES_DESC
    {
      get { return _LB_NO_MOVES_DESC; }
      set { _LB_NO_MOVES_DESC = value; }
    }
    private string _LB_NO_TIME_TITLE = null;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"LB_NO_TIME_TITLE", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string LB_NO_TIME_TITLE
    {
      get { return _LB_NO_TIME_TITLE; }
      set { _LB_NO_TIME_TITLE = value; }
    }
    private string _LB_NO_TIME_DESC = null;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"LB_NO_TIME_DESC", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string LB_NO_TIME_DESC
    {
      get { return _LB_NO_TIME_DESC; }
      set { _LB_NO_TIME_DESC = value; }
    }
    private string _LB_NO_LEVEL = null;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"LB_NO_LEVEL", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string LB_NO_LEVEL
    {
      get { return _LB_NO_LEVEL; }
      set { _LB_NO_LEVEL = value; }
    }
    /// <summary>
    /// The Name string is kept exactly as spelled in the contract. The binary wire format depends
    /// only on tag 18, so the spelling affects schema names but not the encoded bytes.
    /// </summary>
    private string _LB_COMMONT_ALERT = null;
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"LB_COMMONT_ALERT", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string LB_COMMONT_ALERT
    {
      get { return _LB_COMMONT_ALERT; }
      set { _LB_COMMONT_ALERT = value; }
    }
    private string _LB_REGEN_LEVEL = null;
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"LB_REGEN_LEVEL", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string LB_REGEN_LEVEL
    {
      get { return _LB_REGEN_LEVEL; }
      set { _LB_REGEN_LEVEL = value; }
    }
    private string _LB_SHARE_RED_NOTICE = null;
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"LB_SHARE_RED_NOTICE", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string LB_SHARE_RED_NOTICE
    {
      get { return _LB_SHARE_RED_NOTICE; }
      set { _LB_SHARE_RED_NOTICE = value; }
    }
    private string _LB_FREE = null;
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"LB_FREE", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string LB_FREE
    {
      get { return _LB_FREE; }
      set { _LB_FREE = value; }
    }
    private string _LB_FULL = null;
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"LB_FULL", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string LB_FULL
    {
      get { return _LB_FULL; }
      set { _LB_FULL = value; }
    }
    /// <summary>
    /// Starts null and is created only on request with createIfMissing true. It holds any tags
    /// beyond 22 found in incoming data so they are written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
