/*
 * Defines six protobuf wire-format message classes that serialize themselves through
 * Google.Protobuf's CodedOutputStream and CodedInputStream. Each class follows the same cycle:
 * CalculateSize predicts the byte count, and WriteTo emits each non-default field as a tag
 * followed by its value, in field-number order. MergeFrom first resets every field to its default,
 * then reads tags until ReadTag returns 0, skipping any it does not know. Parser builds instances
 * through MessagePool.Instance.Fetch, which may hand back an instance used before, so that reset
 * keeps old values out of a parsed message. Nested ItemInfo entries in ChargeFanLiData are handed
 * back with MessagePool.Instance.Recycle before its list is cleared.
 */
using Google.Protobuf.Collections;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using ETModel;
using System;

namespace ETHotfix
{
//using=TreasureLootHistoryData
    //lootDayId=int 寻宝的天数ID
    //rewardItemId=int 奖励道具的ID
    //rewardItemNum=int 奖励道具的数量
    //winningNumber=string 中奖的号码 中奖码
    //isSelfWin=bool 是否是当前玩家中奖
    //openRewardTime = string 开奖时间
    //lootResult = int 寻宝结果
    //joinPeopleCount = int 参与人数
    //maxPeopleCount = int 最大人数
    //winnerName = string 中奖者名称
    //selfCodes = string 该局自己的参与码
    [MessageAttribute(18031)]
    public class TreasureLootHistoryData : IMessage
    {
        /// <summary>
        /// LootDayId is protobuf field 1. Like the other int fields of this class, it reads 0 both
        /// when never set and when absent from the input, because WriteTo omits zero values and
        /// MergeFrom resets to 0.
        /// </summary>
        private int lootDayId_;
        /// <summary>
        ///寻宝的天数ID
        /// </summary>
        public int LootDayId {
            get { return lootDayId_; }
            set {
                lootDayId_ = value;
            }
        }

        private int rewardItemId_;
        /// <summary>
        ///奖励道具的ID
        /// </summary>
        public int RewardItemId {
            get { return rewardItemId_; }
            set {
                rewardItemId_ = value;
            }
        }

        private int rewardItemNum_;
        /// <summary>
        ///奖励道具的数量
        /// </summary>
        public int RewardItemNum {
            get { return rewardItemNum_; }
            set {
                rewardItemNum_ = value;
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so the Length checks in WriteTo and
        /// CalculateSize can run on a fresh instance. The setter keeps that rule by rejecting null.
        /// </summary>
        private string winningNumber_ = "";
        /// <summary>
        ///中奖的号码
        /// </summary>
        public string WinningNumber {
            get { return winningNumber_; }
            set {
                // ProtoPreconditions.CheckNotNull throws ArgumentNullException for null and
                // otherwise returns the value. Assigning null therefore raises and leaves the
                // previous string in place.
                winningNumber_ =ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        private bool isSelfWin_;
        /// <summary>
        ///是否是当前玩家中奖
        /// </summary>
        public bool IsSelfWin {
            get { return isSelfWin_; }
            set {
                isSelfWin_ = value;
            }
        }

        private string openRewardTime_ = "";
        /// <summary>
        ///开奖时间
        /// </summary>
        public string OpenRewardTime {
            get { return openRewardTime_; }
            set {
                openRewardTime_ =ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        private int lootResult_;
        /// <summary>
        ///寻宝结果
        /// </summary>
        public int LootResult {
            get { return lootResult_; }
            set {
                lootResult_ = value;
            }
        }

        private int joinPeopleCount_;
        /// <summary>
        ///参与人数
        /// </summary>
        public int JoinPeopleCount {
            get { return joinPeopleCount_; }
            set {
                joinPeopleCount_ = value;
            }
        }

        private int maxPeopleCount_;
        /// <summary>
        ///最大人数
        /// </summary>
        public int MaxPeopleCount {
            get { return maxPeopleCount_; }
            set {
                maxPeopleCount_ = value;
            }
        }

        private string winnerName_ = "";
        /// <summary>
        ///中奖者名称
        /// </summary>
        public string WinnerName {
            get { return winnerName_; }
            set {
                winnerName_ =ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Field 11 holds the player's codes as a repeated string. Each element goes on the wire as
        /// its own tag-90 record, so an empty list writes nothing and the order of the codes is
        /// kept.
        /// </summary>
        private Google.Protobuf.Collections.RepeatedField<string> selfCodes_ = new Google.Protobuf.Collections.RepeatedField<string>();
        /// <summary>
        ///该局自己的参与码
        /// </summary>
        public Google.Protobuf.Collections.RepeatedField<string> SelfCodes {
            get { return selfCodes_; }
            set {
                // The setter swaps in the caller's collection instance. WriteTo, CalculateSize and
                // MergeFrom then work on that object, so later edits the caller makes to it show
                // up here.
                selfCodes_ = value;
            }
        }
        
        /// <summary>
        /// Parser is the decoding entry point: its factory lambda below supplies the instance, and
        /// MergeFrom then fills it.
        /// </summary>
        public static Google.Protobuf.MessageParser<TreasureLootHistoryData> Parser {
            get { return _parser; } 
        }

        /// <summary>
        /// Writes fields in ascending field-number order, each as one tag byte from (field number
        /// &lt;&lt; 3) | wire type, followed by the value. A field equal to its default (0, false
        /// or empty string) is left out, which is why the reader must reset before reading.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            // Tag 8 is field 1 with wire type 0 (varint). A LootDayId of 150 is written as the
            // bytes 8, 150, 1, three bytes in total.
            if (LootDayId != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(LootDayId);
            }
            if (RewardItemId != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(RewardItemId);
            }
            if (RewardItemNum != 0) {
                output.WriteRawTag(24);
                output.WriteInt32(RewardItemNum);
            }
            // Tag 34 is field 4 with wire type 2: a length prefix, then the UTF-8 bytes. The test
            // uses the string's Length, so even a one-character string is written.
            if (WinningNumber.Length != 0) {
                output.WriteRawTag(34);
                output.WriteString(WinningNumber);
            }
            // Tag 40 is field 5, a varint. Only true is written, as the single byte 1, so a
            // decoded message shows false whenever the field was missing.
            if (IsSelfWin != false) {
                output.WriteRawTag(40);
                output.WriteBool(IsSelfWin);
            }
            if (OpenRewardTime.Length != 0) {
                output.WriteRawTag(50);
                output.WriteString(OpenRewardTime);
            }
            if (LootResult != 0) {
                output.WriteRawTag(56);
                output.WriteInt32(LootResult);
            }
            if (JoinPeopleCount != 0) {
                output.WriteRawTag(64);
                output.WriteInt32(JoinPeopleCount);
            }
            if (MaxPeopleCount != 0) {
                output.WriteRawTag(72);
                output.WriteInt32(MaxPeopleCount);
            }
            if (WinnerName.Length != 0) {
                output.WriteRawTag(82);
                output.WriteString(WinnerName);
            }
            // The codec built with tag 90 emits a tag, a length and the bytes for each entry, and
            // nothing for an empty list. It comes last because SelfCodes is field 11.
            selfCodes_.WriteTo(output, _repeated_selfCodes_codec);
        }

        /// <summary>
        /// Must agree byte for byte with WriteTo: each branch here mirrors one guard there. The
        /// leading 1 is the tag byte, which is a single byte for every tag value below 128, as all
        /// tags in this class are.
        /// </summary>
        public int CalculateSize() {
            int size = 0;
            if (LootDayId != 0) {
                // ComputeInt32Size gives the varint length, e.g. 2 for 150, so this adds 3. A
                // negative int32 is sign-extended and takes 10 bytes.
                size += 1 + CodedOutputStream.ComputeInt32Size(LootDayId);
            }
            if (RewardItemId != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(RewardItemId);
            }
            if (RewardItemNum != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(RewardItemNum);
            }
            if (WinningNumber.Length != 0) {
                // ComputeStringSize counts the length prefix plus the UTF-8 bytes. "A12" gives 1 +
                // 3 = 4, and with the tag the field takes 5 bytes.
                size += 1 + CodedOutputStream.ComputeStringSize(WinningNumber);
            }
            if (IsSelfWin != false) {
                // A true bool costs one tag byte plus one value byte, so no Compute call is
                // needed.
                size += 1 + 1;
            }
            if (OpenRewardTime.Length != 0) {
                size += 1 + CodedOutputStream.ComputeStringSize(OpenRewardTime);
            }
            if (LootResult != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(LootResult);
            }
            if (JoinPeopleCount != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(JoinPeopleCount);
            }
            if (MaxPeopleCount != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(MaxPeopleCount);
            }
            if (WinnerName.Length != 0) {
                size += 1 + CodedOutputStream.ComputeStringSize(WinnerName);
            }
             // The repeated field's CalculateSize already includes each entry's tag and length, so
             // no separate 1 is added here.
             size += selfCodes_.CalculateSize(_repeated_selfCodes_codec);
            return size;
        }

        /// <summary>
        /// Acts as a full replace rather than a protobuf merge: every field is reset first, then
        /// tags are read until ReadTag returns 0 at the end of the input.
        /// </summary>
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            // Resetting matters because the parser's factory takes instances from MessagePool. A
            // reused instance would otherwise keep its old value for any field the new bytes leave
            // out, and zero fields are never written.
            lootDayId_ = 0;
            rewardItemId_ = 0;
            rewardItemNum_ = 0;
            winningNumber_ = "";
            isSelfWin_ = false;
            openRewardTime_ = "";
            lootResult_ = 0;
            joinPeopleCount_ = 0;
            maxPeopleCount_ = 0;
            winnerName_ = "";
            // Only clears the list. Strings are not returned to the pool, unlike the ItemInfo
            // entries in ChargeFanLiData.
            selfCodes_.Clear();
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                    // Any tag not listed, including a known field number arriving with a different
                    // wire type, is skipped by SkipLastField and its data dropped.
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                        // Assigns through the property. If the same tag appears twice, the value
                        // read last wins.
                        LootDayId = input.ReadInt32();
                        break;
                    }
                    case 16: {
                        RewardItemId = input.ReadInt32();
                        break;
                    }
                    case 24: {
                        RewardItemNum = input.ReadInt32();
                        break;
                    }
                    case 34: {
                        WinningNumber = input.ReadString();
                        break;
                    }
                    case 40: {
                        IsSelfWin = input.ReadBool();
                        break;
                    }
                    case 50: {
                        OpenRewardTime = input.ReadString();
                        break;
                    }
                    case 56: {
                        LootResult = input.ReadInt32();
                        break;
                    }
                    case 64: {
                        JoinPeopleCount = input.ReadInt32();
                        break;
                    }
                    case 72: {
                        MaxPeopleCount = input.ReadInt32();
                        break;
                    }
                    case 82: {
                        WinnerName = input.ReadString();
                        break;
                    }
                    case 90: {
                        // Each tag-90 record appends one code, so the codes end up in the order
                        // they appear in the input.
                        selfCodes_.AddEntriesFrom(input, _repeated_selfCodes_codec);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The factory casts whatever MessagePool.Instance.Fetch returns for this type.
        /// MessageParser calls it before MergeFrom, which then clears whatever the instance held.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<TreasureLootHistoryData> _parser = new Google.Protobuf.MessageParser<TreasureLootHistoryData>(() => (TreasureLootHistoryData)MessagePool.Instance.Fetch(typeof(TreasureLootHistoryData)));
        /// <summary>
        /// FieldCodec.ForString(90) fixes the tag used both to write and to read each SelfCodes
        /// entry. It must match case 90 in MergeFrom.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<string> _repeated_selfCodes_codec = Google.Protobuf.FieldCodec.ForString(90);

       
    }

//using=ChargeFanLiData
    //fanLiId=long 返利ID
    //price=int 总充值数
    //gold=long 能领取的金币数
    //redDiamond=long 能领取的红钻
    //items=ItemInfo 返利道具集合
    //todayIsGet=bool 今天是否已经领取返利
    [MessageAttribute(18032)]
    public class ChargeFanLiData : IMessage
    {
        /// <summary>
        /// FanLiId, Gold and RedDiamond travel as int64 (WriteInt64/ReadInt64), while Price is
        /// int32. Changing a field's type means changing its Write, Compute and Read calls
        /// together.
        /// </summary>
        private long fanLiId_;
        /// <summary>
        /// 返利ID
        /// </summary>
        public long FanLiId {
            get { return fanLiId_; }
            set {
                fanLiId_ = value;
            }
        }

        private int price_;
        /// <summary>
        /// 充值金额
        /// </summary>
        public int Price {
            get { return price_; }
            set {
                price_ = value;
            }
        }

        private long gold_;
        /// <summary>
        /// 金币赠送额
        /// </summary>
        public long Gold {
            get { return gold_; }
            set {
                gold_ = value;
            }
        }

        private long redDiamond_;
        /// <summary>
        /// 红钻赠送额
        /// </summary>
        public long RedDiamond {
            get { return redDiamond_; }
            set {
                redDiamond_ = value;
            }
        }

        /// <summary>
        /// Field 5 is a list of nested ItemInfo messages. MergeFrom recycles the current entries to
        /// MessagePool before clearing, so entries read from this list are handed back to the pool
        /// on the next MergeFrom.
        /// </summary>
        private Google.Protobuf.Collections.RepeatedField<ItemInfo> items_ = new Google.Protobuf.Collections.RepeatedField<ItemInfo>();
        /// <summary>
        /// 道具集
        /// </summary>
        public Google.Protobuf.Collections.RepeatedField<ItemInfo> Items {
            get { return items_; }
            set {
                // Assigning a new list replaces the instance. The entries of the replaced list are
                // not recycled here; only those present when MergeFrom runs are.
                items_ = value;
            }
        }

        private bool todayIsGet_;
        /// <summary>
        /// 今天是否已经领取
        /// </summary>
        public bool TodayIsGet {
            get { return todayIsGet_; }
            set {
                todayIsGet_ = value;
            }
        }
        
        public static Google.Protobuf.MessageParser<ChargeFanLiData> Parser {
            get { return _parser; } 
        }

        /// <summary>
        /// Items is written between RedDiamond and TodayIsGet because it is field 5. Each ItemInfo
        /// goes out as tag 42, a length, then that message's own bytes.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (FanLiId != 0) {
                output.WriteRawTag(8);
                output.WriteInt64(FanLiId);
            }
            if (Price != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(Price);
            }
            // Tag 24 is field 3. A Gold of 300 encodes as the varint bytes 172, 2, so with the tag
            // the field takes 3 bytes.
            if (Gold != 0) {
                output.WriteRawTag(24);
                output.WriteInt64(Gold);
            }
            if (RedDiamond != 0) {
                output.WriteRawTag(32);
                output.WriteInt64(RedDiamond);
            }
             items_.WriteTo(output, _repeated_items_codec);
            if (TodayIsGet != false) {
                output.WriteRawTag(48);
                output.WriteBool(TodayIsGet);
            }
        }

        /// <summary>
        /// Mirrors WriteTo in the same order. The Items term covers each entry's tag, its length
        /// prefix and the nested message's size.
        /// </summary>
        public int CalculateSize() {
            int size = 0;
            if (FanLiId != 0) {
                size += 1 + CodedOutputStream.ComputeInt64Size(FanLiId);
            }
            if (Price != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(Price);
            }
            if (Gold != 0) {
                size += 1 + CodedOutputStream.ComputeInt64Size(Gold);
            }
            if (RedDiamond != 0) {
                size += 1 + CodedOutputStream.ComputeInt64Size(RedDiamond);
            }
             size += items_.CalculateSize(_repeated_items_codec);
            if (TodayIsGet != false) {
                size += 1 + 1;
            }
            return size;
        }

        /// <summary>
        /// Entries are recycled one by one before Clear, since Clear only drops the references. The
        /// scalar fields are simply zeroed.
        /// </summary>
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            fanLiId_ = 0;
            price_ = 0;
            gold_ = 0;
            redDiamond_ = 0;
            for (int i = 0; i < items_.Count; i++) {
                MessagePool.Instance.Recycle(items_[i]);
            }
            items_.Clear();
            todayIsGet_ = false;
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                        FanLiId = input.ReadInt64();
                        break;
                    }
                    case 16: {
                        Price = input.ReadInt32();
                        break;
                    }
                    case 24: {
                        Gold = input.ReadInt64();
                        break;
                    }
                    case 32: {
                        RedDiamond = input.ReadInt64();
                        break;
                    }
                    case 42: {
                        // Each tag-42 record is decoded with ItemInfo.Parser into a new entry and
                        // appended.
                        items_.AddEntriesFrom(input, _repeated_items_codec);
                        break;
                    }
                    case 48: {
                        TodayIsGet = input.ReadBool();
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same pooled-factory pattern as the other parsers. The instance it yields is emptied,
        /// including its Items, at the start of MergeFrom.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<ChargeFanLiData> _parser = new Google.Protobuf.MessageParser<ChargeFanLiData>(() => (ChargeFanLiData)MessagePool.Instance.Fetch(typeof(ChargeFanLiData)));
        /// <summary>
        /// ForMessage(42, ItemInfo.Parser) pairs the field-5 length-delimited tag with the parser
        /// that decodes each nested item.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<ItemInfo> _repeated_items_codec = Google.Protobuf.FieldCodec.ForMessage(42, ItemInfo.Parser);
        
       
    }

//using=BlindBoxData
    //boxUseCount=int 盲盒翻牌次数
    //gold=int 赠送的金币数
    //redDiamond=int 赠送指定红钻数
    //itemId=int 赠送指定道具ID
    //itemNum=int 赠送指定道具数量
    //pos=int 第几次翻牌
    [MessageAttribute(18033)]
    public class BlindBoxData : IMessage
    {
        /// <summary>
        /// Every field of this message is an int32 varint. Each set value costs one tag byte plus 1
        /// to 10 value bytes, and a zero costs nothing.
        /// </summary>
        private int boxUseCount_;
        /// <summary>
        /// 翻牌次数
        /// </summary>
        public int BoxUseCount {
            get { return boxUseCount_; }
            set {
                boxUseCount_ = value;
            }
        }

        private int gold_;
        /// <summary>
        /// 赠送的金币数
        /// </summary>
        public int Gold {
            get { return gold_; }
            set {
                gold_ = value;
            }
        }

        private int redDiamond_;
        /// <summary>
        /// 赠送指定红钻数
        /// </summary>
        public int RedDiamond {
            get { return redDiamond_; }
            set {
                redDiamond_ = value;
            }
        }

        private int itemId_;
        /// <summary>
        /// 赠送指定道具ID
        /// </summary>
        public int ItemId {
            get { return itemId_; }
            set {
                itemId_ = value;
            }
        }

        private int itemNum_;
        /// <summary>
        /// 赠送指定道具数量
        /// </summary>
        public int ItemNum {
            get { return itemNum_; }
            set {
                itemNum_ = value;
            }
        }

        private int pos_;
        /// <summary>
        /// 指定的位置
        /// </summary>
        public int Pos {
            get { return pos_; }
            set {
                pos_ = value;
            }
        }
        
        public static Google.Protobuf.MessageParser<BlindBoxData> Parser {
            get { return _parser; } 
        }

        /// <summary>
        /// Writes fields 1 to 6 in order with tags 8 through 48. The tags step by 8 because the
        /// wire type is 0 and the field number sits above the low three bits.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (BoxUseCount != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(BoxUseCount);
            }
            if (Gold != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(Gold);
            }
            if (RedDiamond != 0) {
                output.WriteRawTag(24);
                output.WriteInt32(RedDiamond);
            }
            if (ItemId != 0) {
                output.WriteRawTag(32);
                output.WriteInt32(ItemId);
            }
            if (ItemNum != 0) {
                output.WriteRawTag(40);
                output.WriteInt32(ItemNum);
            }
            if (Pos != 0) {
                output.WriteRawTag(48);
                output.WriteInt32(Pos);
            }
        }

        /// <summary>
        /// For example, BoxUseCount 3 and Pos 2 with every other field 0 give 2 + 2 = 4 bytes.
        /// </summary>
        public int CalculateSize() {
            int size = 0;
            if (BoxUseCount != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(BoxUseCount);
            }
            if (Gold != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(Gold);
            }
            if (RedDiamond != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(RedDiamond);
            }
            if (ItemId != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(ItemId);
            }
            if (ItemNum != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(ItemNum);
            }
            if (Pos != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(Pos);
            }
            return size;
        }

        /// <summary>
        /// There are no nested or repeated fields, so the reset is just six zero assignments before
        /// the tag loop.
        /// </summary>
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            boxUseCount_ = 0;
            gold_ = 0;
            redDiamond_ = 0;
            itemId_ = 0;
            itemNum_ = 0;
            pos_ = 0;
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                        BoxUseCount = input.ReadInt32();
                        break;
                    }
                    case 16: {
                        Gold = input.ReadInt32();
                        break;
                    }
                    case 24: {
                        RedDiamond = input.ReadInt32();
                        break;
                    }
                    case 32: {
                        ItemId = input.ReadInt32();
                        break;
                    }
                    case 40: {
                        ItemNum = input.ReadInt32();
                        break;
                    }
                    case 48: {
                        Pos = input.ReadInt32();
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Only a parser is needed. With no repeated field there is no codec.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<BlindBoxData> _parser = new Google.Protobuf.MessageParser<BlindBoxData>(() => (BlindBoxData)MessagePool.Instance.Fetch(typeof(BlindBoxData)));
       
        
    }

//using=CardList
    //cards=int 牌组
    //result=int 牛的结果
    [MessageAttribute(18034)]
    public class CardList : IMessage
    {
        /// <summary>
        /// Field 1 is a repeated int32, written packed under tag 10 as a single length-prefixed
        /// block of varints.
        /// </summary>
        private Google.Protobuf.Collections.RepeatedField<int> cards_ = new Google.Protobuf.Collections.RepeatedField<int>();
        /// <summary>
        /// 五张牌
        /// </summary>
        public Google.Protobuf.Collections.RepeatedField<int> Cards {
            get { return cards_; }
            set {
                cards_ = value;
            }
        }

        private int result_;
        /// <summary>
        /// 牌的结果
        /// </summary>
        public int Result {
            get { return result_; }
            set {
                result_ = value;
            }
        }
        
        public static Google.Protobuf.MessageParser<CardList> Parser {
            get { return _parser; } 
        }

        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
             // Example: cards 3, 7, 12 become tag 10, length 3, then 3, 7, 12, five bytes in all.
             // An empty list writes nothing.
             cards_.WriteTo(output, _repeated_cards_codec);
            if (Result != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(Result);
            }
        }

        public int CalculateSize() {
            int size = 0;
             // Covers the tag, the length prefix and the packed varints together, e.g. 5 for the
             // three cards above.
             size += cards_.CalculateSize(_repeated_cards_codec);
            if (Result != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(Result);
            }
            return size;
        }

        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            // Cleared so a reused instance does not keep old cards alongside the new ones.
            cards_.Clear();
            result_ = 0;
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                    default:
                        input.SkipLastField();
                        break;
                    // Tag 8 (one unpacked varint) and tag 10 (a packed block) both feed
                    // AddEntriesFrom, which accepts either form. Input from packed and unpacked
                    // writers therefore decodes the same.
                    case 8:
                    case 10: {
                        cards_.AddEntriesFrom(input, _repeated_cards_codec);
                        break;
                    }
                    case 16: {
                        Result = input.ReadInt32();
                        break;
                    }
                }
            }
        }
        private static readonly Google.Protobuf.MessageParser<CardList> _parser = new Google.Protobuf.MessageParser<CardList>(() => (CardList)MessagePool.Instance.Fetch(typeof(CardList)));
        /// <summary>
        /// Tag 10 makes the writer use the packed form. This number and the cases in MergeFrom must
        /// stay in step.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<int> _repeated_cards_codec = Google.Protobuf.FieldCodec.ForInt32(10);
        
       
    }

//using=SpaceWardPostionData
    //cards=int 手牌组
    //type=long 位置类型
    [MessageAttribute(18035)]
    public class SpaceWardPostionData : IMessage
    {
        /// <summary>
        /// Postion is field 1. The repeated Cards follow as field 2, then the four bet totals as
        /// int64 fields 3 to 6, and Type as field 7.
        /// </summary>
        private int postion_;
        /// <summary>
        /// 门的位置
        /// </summary>
        public int Postion {
            get { return postion_; }
            set {
                postion_ = value;
            }
        }

        private Google.Protobuf.Collections.RepeatedField<int> cards_ = new Google.Protobuf.Collections.RepeatedField<int>();
        /// <summary>
        /// 五张牌
        /// </summary>
        public Google.Protobuf.Collections.RepeatedField<int> Cards {
            get { return cards_; }
            set {
                cards_ = value;
            }
        }

        private long totalBetGold_;
        /// <summary>
        /// 指定位置总下注金币
        /// </summary>
        public long TotalBetGold {
            get { return totalBetGold_; }
            set {
                totalBetGold_ = value;
            }
        }

        private long totalBetRedDiamond_;
        /// <summary>
        /// 指定位置总下注红钻
        /// </summary>
        public long TotalBetRedDiamond {
            get { return totalBetRedDiamond_; }
            set {
                totalBetRedDiamond_ = value;
            }
        }

        private long myBetGold_;
        /// <summary>
        /// 指定位置自己下注金币
        /// </summary>
        public long MyBetGold {
            get { return myBetGold_; }
            set {
                myBetGold_ = value;
            }
        }

        private long myBetRedDiamond_;
        /// <summary>
        /// 指定位置自己下注红钻
        /// </summary>
        public long MyBetRedDiamond {
            get { return myBetRedDiamond_; }
            set {
                myBetRedDiamond_ = value;
            }
        }

        /// <summary>
        /// Type travels as int64 (tag 56), so its Write, Compute and Read calls all use the Int64
        /// variants.
        /// </summary>
        private long type_;
        /// <summary>
        /// 位置类型
        /// </summary>
        public long Type {
            get { return type_; }
            set {
                type_ = value;
            }
        }
        
        public static Google.Protobuf.MessageParser<SpaceWardPostionData> Parser {
            get { return _parser; } 
        }

        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (Postion != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(Postion);
            }
             // Cards go out packed under tag 18 (field 2, wire type 2), between Postion and
             // TotalBetGold, keeping field-number order.
             cards_.WriteTo(output, _repeated_cards_codec);
            if (TotalBetGold != 0) {
                output.WriteRawTag(24);
                output.WriteInt64(TotalBetGold);
            }
            if (TotalBetRedDiamond != 0) {
                output.WriteRawTag(32);
                output.WriteInt64(TotalBetRedDiamond);
            }
            if (MyBetGold != 0) {
                output.WriteRawTag(40);
                output.WriteInt64(MyBetGold);
            }
            if (MyBetRedDiamond != 0) {
                output.WriteRawTag(48);
                output.WriteInt64(MyBetRedDiamond);
            }
            if (Type != 0) {
                output.WriteRawTag(56);
                output.WriteInt64(Type);
            }
        }

        public int CalculateSize() {
            int size = 0;
            if (Postion != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(Postion);
            }
             size += cards_.CalculateSize(_repeated_cards_codec);
            if (TotalBetGold != 0) {
                size += 1 + CodedOutputStream.ComputeInt64Size(TotalBetGold);
            }
            if (TotalBetRedDiamond != 0) {
                size += 1 + CodedOutputStream.ComputeInt64Size(TotalBetRedDiamond);
            }
            if (MyBetGold != 0) {
                size += 1 + CodedOutputStream.ComputeInt64Size(MyBetGold);
            }
            if (MyBetRedDiamond != 0) {
                size += 1 + CodedOutputStream.ComputeInt64Size(MyBetRedDiamond);
            }
            if (Type != 0) {
                size += 1 + CodedOutputStream.ComputeInt64Size(Type);
            }
            return size;
        }

        /// <summary>
        /// Every field, including the cards list, is reset so that bytes omitting a zero field
        /// leave that field at 0.
        /// </summary>
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            postion_ = 0;
            cards_.Clear();
            totalBetGold_ = 0;
            totalBetRedDiamond_ = 0;
            myBetGold_ = 0;
            myBetRedDiamond_ = 0;
            type_ = 0;
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                        Postion = input.ReadInt32();
                        break;
                    }
                    // Tags 16 and 18 are the unpacked and packed forms of field 2, and both append
                    // to cards_.
                    case 16:
                    case 18: {
                        cards_.AddEntriesFrom(input, _repeated_cards_codec);
                        break;
                    }
                    case 24: {
                        TotalBetGold = input.ReadInt64();
                        break;
                    }
                    case 32: {
                        TotalBetRedDiamond = input.ReadInt64();
                        break;
                    }
                    case 40: {
                        MyBetGold = input.ReadInt64();
                        break;
                    }
                    case 48: {
                        MyBetRedDiamond = input.ReadInt64();
                        break;
                    }
                    case 56: {
                        Type = input.ReadInt64();
                        break;
                    }
                }
            }
        }
        private static readonly Google.Protobuf.MessageParser<SpaceWardPostionData> _parser = new Google.Protobuf.MessageParser<SpaceWardPostionData>(() => (SpaceWardPostionData)MessagePool.Instance.Fetch(typeof(SpaceWardPostionData)));
        /// <summary>
        /// ForInt32(18) is the packed tag for field 2. It must match case 18 in MergeFrom.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<int> _repeated_cards_codec = Google.Protobuf.FieldCodec.ForInt32(18);
        
       
    }

//using=UserSkinData
    //skinId=int 皮肤ID
    //isEquiped=bool 是否已装备
    //expireTime=string 失效时间
    [MessageAttribute(18036)]
    public class UserSkinData : IMessage
    {
        /// <summary>
        /// SkinId is field 1 (tag 8), IsEquiped is field 2 (tag 16), and ExpireTime is field 3 (tag
        /// 26, length-delimited).
        /// </summary>
        private int skinId_;
        /// <summary>
        /// 皮肤ID
        /// </summary>
        public int SkinId {
            get { return skinId_; }
            set {
                skinId_ = value;
            }
        }

        private bool isEquiped_;
        /// <summary>
        /// 是否已装备
        /// </summary>
        public bool IsEquiped {
            get { return isEquiped_; }
            set {
                isEquiped_ = value;
            }
        }

        /// <summary>
        /// Held as text; no code here parses it. An empty value is not written and reads back as
        /// empty.
        /// </summary>
        private string expireTime_ = "";
        /// <summary>
        /// 失效时间
        /// </summary>
        public string ExpireTime {
            get { return expireTime_; }
            set {
                expireTime_ =ProtoPreconditions.CheckNotNull(value, "value");
            }
        }
        
        public static Google.Protobuf.MessageParser<UserSkinData> Parser {
            get { return _parser; } 
        }

        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (SkinId != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(SkinId);
            }
            // Only true is sent, so a false IsEquiped and a missing one look the same to the
            // reader.
            if (IsEquiped != false) {
                output.WriteRawTag(16);
                output.WriteBool(IsEquiped);
            }
            if (ExpireTime.Length != 0) {
                output.WriteRawTag(26);
                output.WriteString(ExpireTime);
            }
        }

        /// <summary>
        /// With SkinId 5, IsEquiped true and an empty ExpireTime, this returns 2 + 2 = 4.
        /// </summary>
        public int CalculateSize() {
            int size = 0;
            if (SkinId != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(SkinId);
            }
            if (IsEquiped != false) {
                size += 1 + 1;
            }
            if (ExpireTime.Length != 0) {
                size += 1 + CodedOutputStream.ComputeStringSize(ExpireTime);
            }
            return size;
        }

        /// <summary>
        /// Resets all three fields first, so a reused instance reports defaults for anything the
        /// input leaves out.
        /// </summary>
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            skinId_ = 0;
            isEquiped_ = false;
            expireTime_ = "";
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                        SkinId = input.ReadInt32();
                        break;
                    }
                    case 16: {
                        IsEquiped = input.ReadBool();
                        break;
                    }
                    case 26: {
                        ExpireTime = input.ReadString();
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Instances come from MessagePool.Instance.Fetch and are filled by the MergeFrom above.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<UserSkinData> _parser = new Google.Protobuf.MessageParser<UserSkinData>(() => (UserSkinData)MessagePool.Instance.Fetch(typeof(UserSkinData)));
       
        
    }

}
