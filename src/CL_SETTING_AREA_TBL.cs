/*
 * Holds a fixed-order table of one-byte settings plus an eight-byte spare block, and converts it
 * to and from a flat byte array. Serialize writes every field in declaration order with a
 * BinaryWriter. Deserialize reads them back in that same order into a new instance, so the two
 * methods must be changed together whenever a field is added, removed or moved. GetClassSize
 * measures the table by serializing it, so with the default spare block it reports 48 bytes: 40
 * single-byte fields plus 8.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;

namespace CS_A220_ADJ
{
    /// <summary> 設定エリアテーブルのクラス ///
    /// CL_PANEL::CL_SETTING_AREA_TBL in CL_BACKUP.H
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class CL_SETTING_AREA_TBL
    {
        public byte BackupTime;
        public byte LongPushKeyTime;
        public byte NormalMemCount;         //normal channel count
        public byte GroupCount;             //group count
        public byte PllTiming1;             //PLL等でLOCK/UNLOCK判定する時間(50uS)
        public byte PllTiming2;             //PLL等でLOCK/UNLOCK判定する時間(Diversity) 2009/08/04 add
        public byte MenuSetting;            //メニュー設定   bitFIL1_LIM,bitTRI_LIM,bitTS_TOP,bitCH_RESET
        public byte PanicKeyCount;          //緊急送信のリピート送信回数
        public byte PanicDialCount;         //非常通報のリピート送信回数
        //VCO_CHECK用ディレイ及びデータタイムアウト　START 2010/4/15
        public byte MuteTime1;              //VCO_CHECK用ディレイ及びデータタイムアウト
        public byte MuteTime2;              //VCO_CHECK用ディレイ及びデータタイムアウト
        public byte MuteTime3;              //VCO_CHECK用ディレイ及びデータタイムアウト
        //VCO_CHECK用ディレイ及びデータタイムアウト　END   2010/4/15
        public byte TxToRxTime1;            //TX→RXに入る時間
        public byte TxToRxTime2;            //TX→RXに入る時間　2009/11/18 add
        public byte HpLvSqlClose;
        public byte RxToTxTime1;
        public byte RxToTxTime2;            //RX→TXに入る時間　2009/11/18 add
        public byte SpLvSqlClose;
        public byte SqlHysteresis;          //SQL on/off(step分解能40mV)
        public byte SqlJudgeCount;          //SQL立ち上がり/立ち下げ回数
        public byte SqlJudgeInterval;       //SQL立ち上がり/立ち下げインターバル
        public byte SqlScan1;               //スキャン時間ウィンドウ短い時間
        public byte SqlScan2;               //スキャン時間ウィンドウ長い時間
        public byte DualResp;               //デュアルレスポンス
        public byte VoxOffDelayTime;        //vox off ディレイ時間
        public byte WthMemory;              //ウォッチメモリー
        public byte WthScan;                //ウォッチスキャン
        /// <summary>
        /// Reserved1 carries no setting, but it still occupies its slot between WthScan and AmFil
        /// in both Serialize and Deserialize, so removing it would shift every later byte by one.
        /// </summary>
        public byte Reserved1;
        public byte AmFil;                  //AM FIL時間
        public byte FmFil;                  //FM FIL時間
        public byte MemSkip;                //メモリスキップ
        public byte GrpMemSkip;             //GROUP mem skip
        public byte KeyShortJudgeTime;
        public byte RemoteOnTime;
        public byte DimmerStepHigh;         //Dimmerレベル, 2012/2/7
        public byte DimmerStepLow;          //Dimmerレベル default:3
        public byte DimmerIntervalStandard; //通常時の10秒点滅間隔
        public byte DimmerIntervalFast;     //高速時の10秒点滅間隔
        public byte DimmerMaxAd;            //Dimmer切替基準
        public byte EngMode;                //engineering 项目 2011/09/27
        /// <summary>
        /// The spare block is written and read as raw bytes with no length prefix, and its length
        /// is not fixed by the type, so assigning an array of another length changes the serialized
        /// size.
        /// </summary>
        public byte[] sp1 = new byte[8];    //将来の拡張用に確保した領域です。

        /// <summary>
        /// Fields not set here start at zero and these twelve start at 1; Deserialize also calls
        /// this constructor but then assigns every field, so these defaults only survive in
        /// instances built directly.
        /// </summary>
        public CL_SETTING_AREA_TBL()
        {
            this.BackupTime      = 1;
            this.LongPushKeyTime = 1;
            this.PanicDialCount  = 1;
            this.PanicKeyCount   = 1;
            this.DualResp        = 1;
            this.SqlJudgeCount   = 1;
            this.SqlJudgeInterval = 1;
            this.RemoteOnTime     = 1;
            this.DimmerIntervalFast= 1;
            this.DimmerIntervalStandard = 1;
            this.DimmerStepHigh = 1;
            this.DimmerStepLow = 1;
        }

        /// <summary>
        /// Produces the byte image one byte per field in declaration order, followed by the spare
        /// block; the offsets come from the order of these Write calls, so for example BackupTime
        /// is byte 0, MenuSetting byte 6 and EngMode byte 39.
        /// </summary>
        public byte[] Serialize()
        {
            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms))
            {
                bw.Write(this.BackupTime);
                bw.Write(this.LongPushKeyTime);
                bw.Write(this.NormalMemCount);
                bw.Write(this.GroupCount);
                bw.Write(this.PllTiming1);      //PLL等でLOCK/UNLOCK判定する時間(50uS)
                bw.Write(this.PllTiming2);
                bw.Write(this.MenuSetting);     //メニュー設定
                bw.Write(this.PanicKeyCount);   //緊急送信のリピート送信回数
                bw.Write(this.PanicDialCount);  //非常通報のリピート送信回数
                bw.Write(this.MuteTime1);       //VCO_CHECK用ディレイ及びデータタイムアウト
                bw.Write(this.MuteTime2);
                bw.Write(this.MuteTime3);
                bw.Write(this.TxToRxTime1);
                bw.Write(this.TxToRxTime2);
                bw.Write(this.HpLvSqlClose);
                bw.Write(this.RxToTxTime1);
                bw.Write(this.RxToTxTime2);
                bw.Write(this.SpLvSqlClose);
                bw.Write(this.SqlHysteresis);   //SQL on/off(step分解能40mV)
                bw.Write(this.SqlJudgeCount);   //SQL立ち上がり/立ち下げ回数
                bw.Write(this.SqlJudgeInterval);//SQL立ち上がり/立ち下げインターバル
                bw.Write(this.SqlScan1);        //スキャン時間ウィンドウ短い時間
                bw.Write(this.SqlScan2);        //スキャン時間ウィンドウ長い時間
                bw.Write(this.DualResp);
                bw.Write(this.VoxOffDelayTime);
                bw.Write(this.WthMemory);
                bw.Write(this.WthScan);
                bw.Write(this.Reserved1);
                bw.Write(this.AmFil);
                bw.Write(this.FmFil);           //FM FIL時間
                bw.Write(this.MemSkip);
                bw.Write(this.GrpMemSkip);      //GROUP mem skip
                bw.Write(this.KeyShortJudgeTime);
                bw.Write(this.RemoteOnTime);
                bw.Write(this.DimmerStepHigh);  //Dimmerレベル, 2012/2/7
                bw.Write(this.DimmerStepLow);
                bw.Write(this.DimmerIntervalStandard);
                bw.Write(this.DimmerIntervalFast);
                bw.Write(this.DimmerMaxAd);
                bw.Write(this.EngMode);
                // Writing a byte array through BinaryWriter emits its bytes with no length prefix,
                // so with the default array the eight spare bytes fill offsets 40 to 47.
                bw.Write(this.sp1);

                // The array is copied out while the stream is still open, before the using blocks
                // dispose the writer and the stream.
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Reads the bytes back in the order Serialize wrote them and returns a new instance,
        /// leaving the instance it is called on unchanged; input shorter than 40 bytes makes a
        /// ReadByte call throw EndOfStreamException, and bytes beyond 48 are ignored.
        /// </summary>
        public CL_SETTING_AREA_TBL Deserialize(byte[] data)
        {
            var result = new CL_SETTING_AREA_TBL();

            using (var ms = new MemoryStream(data))
            using (var br = new BinaryReader(ms))
            {
                result.BackupTime      = br.ReadByte();
                result.LongPushKeyTime = br.ReadByte();
                result.NormalMemCount  = br.ReadByte();
                result.GroupCount      = br.ReadByte();
                result.PllTiming1      = br.ReadByte();      //PLL等でLOCK/UNLOCK判定する時間(50uS)
                result.PllTiming2      = br.ReadByte();
                result.MenuSetting     = br.ReadByte();     //メニュー設定
                result.PanicKeyCount   = br.ReadByte();   //緊急送信のリピート送信回数
                result.PanicDialCount  = br.ReadByte();  //非常通報のリピート送信回数
                result.MuteTime1       = br.ReadByte();       //VCO_CHECK用ディレイ及びデータタイムアウト
                result.MuteTime2       = br.ReadByte();
                result.MuteTime3       = br.ReadByte();
                result.TxToRxTime1     = br.ReadByte();
                result.TxToRxTime2     = br.ReadByte();
                result.HpLvSqlClose    = br.ReadByte();
                result.RxToTxTime1     = br.ReadByte();
                result.RxToTxTime2     = br.ReadByte();
                result.SpLvSqlClose    = br.ReadByte();
                result.SqlHysteresis   = br.ReadByte();   //SQL on/off(step分解能40mV)
                result.SqlJudgeCount   = br.ReadByte();   //SQL立ち上がり/立ち下げ回数
                result.SqlJudgeInterval= br.ReadByte();//SQL立ち上がり/立ち下げインターバル
                result.SqlScan1        = br.ReadByte();        //スキャン時間ウィンドウ短い時間
                result.SqlScan2        = br.ReadByte();        //スキャン時間ウィンドウ長い時間
                result.DualResp        = br.ReadByte();
                result.VoxOffDelayTime = br.ReadByte();
                result.WthMemory       = br.ReadByte();
                result.WthScan         = br.ReadByte();
                result.Reserved1       = br.ReadByte();       //n.c
                result.AmFil           = br.ReadByte();
                result.FmFil           = br.ReadByte();           //FM FIL時間
                result.MemSkip         = br.ReadByte();
                result.GrpMemSkip      = br.ReadByte();      //GROUP mem skip
                result.KeyShortJudgeTime = br.ReadByte();
                result.RemoteOnTime    = br.ReadByte();
                result.DimmerStepHigh  = br.ReadByte();  //Dimmerレベル, 2012/2/7
                result.DimmerStepLow   = br.ReadByte();
                result.DimmerIntervalStandard = br.ReadByte();
                result.DimmerIntervalFast = br.ReadByte();
                result.DimmerMaxAd = br.ReadByte();
                result.EngMode = br.ReadByte();
                // ReadBytes does not throw on short input: with 45 bytes of data it returns only
                // the 5 that remain, so sp1 ends up shorter and a later Serialize or GetClassSize
                // yields 45 instead of 48.
                result.sp1 = br.ReadBytes(8);
                return result;
            }
        }


        /// <summary> シリアライズ後のinstanceのサイズを取得する。
        /// </summary>
        /// <returns></returns>
        public int GetClassSize()
        {
            // The size is found by serializing rather than by summing field sizes, so it follows
            // the current length of sp1 and any field that Serialize writes.
            var data = this.Serialize();
            return data.Count();
        }
    }

}
