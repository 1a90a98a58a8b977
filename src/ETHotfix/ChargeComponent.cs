/*
 * Holds the client's charge state: the product list fetched over HTTP, plus the player's charge
 * record and the VIP tiers sent by the game server. It answers VIP and gift questions from that
 * data. Awake picks per-game charge ids, registers two listeners on the proto listener service and
 * starts a signed POST for the product list. The server-config reply then swaps in the game id and
 * addresses and fetches the list again. VipInfoGet is raised only once both the server config and
 * the charge record have arrived, in either order. Until the matching data is in, queries return
 * zero, false or an empty list.
 */
namespace ETHotfix
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Networking;
    using System;
    using global::Game;
    using System.Security.Cryptography;
    using System.Text;
    using ETModel;
    using BDFramework.UI;
    using BDFramework.UFlux;
    using BDFramework.Mgr;
    using BDFramework.DataListener;

    public class ChargeComponent : Component
    {
        /// <summary>
        /// Set in Awake, and other components such as FireComponent reach this object through it,
        /// so it is null until Awake runs.
        /// </summary>
        public static ChargeComponent Instance
        {
            get; private set;
        }
        /// <summary>
        /// Parsed product list reply. It is replaced on every successful HTTP reply, even when code
        /// isn't 1, and is null before the first reply.
        /// </summary>
        public ChargeModel GameChargeModel;
        /// <summary>
        /// True only when the last parsed reply had code 1 and no msg; while it is false, the
        /// tag-filtered getters return empty lists.
        /// </summary>
        public bool IsGetDataSuccess;
        public Actor_GetUserChargeDetails UserChargeDetails;
        public List<VipData> VipDataList;
        /// <summary>
        /// These two flags are set by the two listeners in Awake, so whichever reply arrives second
        /// sees the other flag already true and raises VipInfoGet.
        /// </summary>
        bool IsServerConfigGet = false;
        bool IsUserChargeDetailsGet = false;
        public List<MonsterConfigData> Monsters;
        /// <summary>
        /// Read from GameSettings when the object is constructed, then replaced by the server
        /// config's addresses once that arrives.
        /// </summary>
        private string ListAddress = GameSettings.Instance.ListAddress;
        private string OrderAddress = GameSettings.Instance.OrderAddress;

        private int ChannelId = 1000;
        private string SignKey = "YOUR_SIGN_KEY";
        /// <summary>
        /// Compared in Awake to choose the id tables; the server config may change it later, but
        /// the tables are not chosen again.
        /// </summary>
        public string GameId = "1006";
        public int Level5000ChargeId = 1253;
        public int Skin1001ChargeId = 1361;
        public int Newer1YuanChargeId = 1254;
        /// <summary>
        /// Indexed by VIP level minus one in DayLimitGiftHasBuy and DayLimitGiftAction, so it needs
        /// at least eight entries.
        /// </summary>
        public List<int> DayLimitGiftChargeIds = new List<int>()
        { 1255,1256,1257,1258,1259,1260,1261,1262 };
        /// <summary>
        /// Stays empty unless Awake matches a known GameId.
        /// </summary>
        public List<List<int>> LeiChongGiftChargeIds = new List<List<int>>();

        public void Awake()
        {
            Instance = this;
            // Only GameId 1006 and 1007 get their own id tables; any other value keeps the field
            // initializers.
            if (GameId == "1006")
            {
                Level5000ChargeId = 1253;
                Newer1YuanChargeId = 1254;
                DayLimitGiftChargeIds = new List<int>()
                { 1255,1256,1257,1258,1259,1260,1261,1262 };
                LeiChongGiftChargeIds = new List<List<int>>()
                {
                    new List<int>(){1343,1344,1345},
                    new List<int>(){1346,1347,1348},
                    new List<int>(){1349,1350,1351}
                };
                this.Skin1001ChargeId = 1361;
            }
            if (GameId == "1007")
            {
                Level5000ChargeId = 1305;
                Newer1YuanChargeId = 1306;
                DayLimitGiftChargeIds = new List<int>()
                { 1307,1308,1309,1310,1311,1312,1313,1314 };
                LeiChongGiftChargeIds = new List<List<int>>()
                {
                    new List<int>(){1352,1353,1354},
                    new List<int>(){1355,1356,1357},
                    new List<int>(){1358,1359,1360}
                };
                this.Skin1001ChargeId = 1362;
            }

            this.Monsters = new List<MonsterConfigData>();
            // Server config handler. It adopts the server's game id and HTTP addresses and
            // rebuilds VipDataList from scratch. It appends the monster configs to Monsters
            // without clearing it, then refetches the product list with the new values.
            DataListenerTools.AddListener<Actor_GetServerConfig>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.Actor_GetServerConfig, (resp) =>
            {
                GameId = resp.GameId;
                ListAddress = resp.ListAddress;
                OrderAddress = resp.OrderAddress;
                VipDataList = new List<VipData>();
                foreach (VipData vip in resp.VipInfo)
                {
                    this.VipDataList.Add(vip);
                }
                foreach(MonsterConfigData monster in resp.MonsterInfos)
                {
                    Monsters.Add(monster);
                }
                // This only starts a coroutine; its result lands later, possibly after VipInfoGet
                // has already been raised.
                GetProductList();
                IsServerConfigGet = true;
                if(IsUserChargeDetailsGet)
                {
                    // Raises VipInfoGet on the custom service now that both the VIP tiers and the
                    // charge record are in.
                    DataListenerTools.AddData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.VipInfoGet);
                    DataListenerTools.SetData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.VipInfoGet);
                }

                 
            });
            
            // Charge record handler. It stores the record and raises VipInfoGet if the server
            // config is already in. It also queues the day-limit gift popup while
            // DayLimitShowCount is still zero and today's gift for the player's VIP level is
            // unbought.
            DataListenerTools.AddListener<Actor_GetUserChargeDetails>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.UserChargeDetails, (p) =>
            {
                this.UserChargeDetails = p;
                Debug.Log("获取玩家充值记录成功");
                IsUserChargeDetailsGet = true;
                if(IsServerConfigGet)
                {
                    DataListenerTools.AddData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.VipInfoGet);
                    DataListenerTools.SetData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.VipInfoGet);
                }
                // DayLimitGiftHasBuy reads the record stored just above, so its answer reflects
                // this reply.
                if (DayLimitShowCount == 0 && !Instance.DayLimitGiftHasBuy())
                {
                    NoviceComponent.Instance.FirPoputUpQueue.Enqueue(WinEnum.Win_DayLimitGift);
                }
            });

            // GetProductList reads ChannelId and SignKey when its coroutine starts, so they are
            // set first. This first fetch uses the GameSettings addresses and the GameId chosen
            // above.
            ChannelId = 1000;
            SignKey = "YOUR_SIGN_KEY";
            GetProductList();
        }

        /// <summary>
        /// Reports whether today's day-limit gift for the player's VIP level appears in
        /// DayBuyChargeGoods. Levels 1 to 8 pick entries 0 to 7, level 9 shares entry 7, and any
        /// other level, 0 included, falls back to entry 0. For example, VIP 3 checks the id at
        /// index 2. Returns false while the charge record or its daily list is missing.
        /// </summary>
        public bool DayLimitGiftHasBuy()
        {
            int vip = GetRoleVipLevel();

            int chargeId = DayLimitGiftChargeIds[0];
            switch (vip)
            {
                case 1:
                    chargeId = DayLimitGiftChargeIds[0];
                    break;
                case 2:
                    chargeId = DayLimitGiftChargeIds[1];
                    break;
                case 3:
                    chargeId = DayLimitGiftChargeIds[2];
                    break;
                case 4:
                    chargeId = DayLimitGiftChargeIds[3];
                    break;
                case 5:
                    chargeId = DayLimitGiftChargeIds[4];
                    break;
                case 6:
                    chargeId = DayLimitGiftChargeIds[5];
                    break;
                case 7:
                    chargeId = DayLimitGiftChargeIds[6];
                    break;
                case 8:
                    chargeId = DayLimitGiftChargeIds[7];
                    break;
                case 9:
                    chargeId = DayLimitGiftChargeIds[7];
                    break;

            }

            if (UserChargeDetails == null || UserChargeDetails.DayBuyChargeGoods == null)
            {
                return false;
            }
            return UserChargeDetails.DayBuyChargeGoods.Contains(chargeId);
        }

        /// <summary>
        /// Shows the day-limit gift window when today's gift is unbought, using the same
        /// level-to-id mapping as DayLimitGiftHasBuy. The first call that finds it unbought always
        /// shows it and bumps DayLimitShowCount. Later calls show it only when
        /// RandomHelper.RandomNumber(1, 100) returns 20 or less. Does nothing while the charge
        /// record is missing.
        /// </summary>
        public void DayLimitGiftAction()
        {
            int vip = GetRoleVipLevel();

            int chargeId = DayLimitGiftChargeIds[0];
            switch (vip)
            {
                case 1:
                    chargeId = DayLimitGiftChargeIds[0];
                    break;
                case 2:
                    chargeId = DayLimitGiftChargeIds[1];
                    break;
                case 3:
                    chargeId = DayLimitGiftChargeIds[2];
                    break;
                case 4:
                    chargeId = DayLimitGiftChargeIds[3];
                    break;
                case 5:
                    chargeId = DayLimitGiftChargeIds[4];
                    break;
                case 6:
                    chargeId = DayLimitGiftChargeIds[5];
                    break;
                case 7:
                    chargeId = DayLimitGiftChargeIds[6];
                    break;
                case 8:
                    chargeId = DayLimitGiftChargeIds[7];
                    break;
                case 9:
                    chargeId = DayLimitGiftChargeIds[7];
                    break;

            }

            if(UserChargeDetails == null || UserChargeDetails.DayBuyChargeGoods == null )
            {
                return;
            }

            if (!UserChargeDetails.DayBuyChargeGoods.Contains(chargeId))
            {
                if (DayLimitShowCount == 0)
                {
                    // Incrementing here also stops the charge-record handler from queueing the
                    // popup again.
                    DayLimitShowCount++;
                    UIManager.Inst.ShowWindow(WinEnum.Win_DayLimitGift, true, UILayer.Center);
                    return;
                }
                if (RandomHelper.RandomNumber(1, 100) <= 20)
                {
                    UIManager.Inst.ShowWindow(WinEnum.Win_DayLimitGift, true, UILayer.Center);
                }
            }
           
        }
        

        /// <summary>
        /// Linear search of GameChargeModel.data by Id that returns null when nothing matches. It
        /// does not check IsGetDataSuccess, and GameChargeModel is null until the first product
        /// list reply.
        /// </summary>
        public ChargeModel.Charge GetChargeByGoodId(int id)
        {
            return GameChargeModel.data.Find((p) =>
            {
                return (p.Id == id);
            });
        }

        /// <summary>
        /// Walks VipDataList in order, keeping the Level of each entry whose Price is at most
        /// charge, and stops at the first Price above it, so tiers must be listed by ascending
        /// price. With prices 0, 100 and 500 for levels 0, 1 and 2, a charge of 300 passes the
        /// first two and stops at 500, giving 1. Returns 0 before the server config arrives or when
        /// the first Price already exceeds charge.
        /// </summary>
        public int GetVipLevel(int charge)
        {
            int Level = 0;
            if (VipDataList == null)
            {
                return Level;
            }
            foreach (VipData vip in VipDataList)
            {
                if (charge < vip.Price)
                {
                    break;
                }
                Level = vip.Level;
            }
            return Level;
        }

        /// <summary>
        /// With no record yet, the total charge is taken as 0, which yields the level of any tier
        /// priced at 0 or below.
        /// </summary>
        public int GetRoleVipLevel()
        {
            int TotalCharge = 0;
            if (UserChargeDetails != null)
            {
                TotalCharge = UserChargeDetails.TotalCharge;
            }
            return GetVipLevel(TotalCharge);
        }
        public int GetRoleTotalCharge()
        {
            int TotalCharge = 0;
            if (UserChargeDetails != null)
            {
                TotalCharge = UserChargeDetails.TotalCharge;
            }
            return TotalCharge;
        }

        /// <summary>
        /// Only sends the request; nothing here waits for a reply, and UserChargeDetails changes
        /// only when the listener in Awake receives one.
        /// </summary>
        public void GetUserChargeDetails()
        {
            SessionComponent.Instance.Session.Send(new Actor_GetUserChargeDetails());
        }


        /// <summary>
        /// Selects products whose name contains the bracketed tag; the day and week getters below
        /// differ only in the tag. Returns an empty list until a product fetch has succeeded.
        /// </summary>
        public List<ChargeModel.Charge> GetCustomCharge()
        {
            List<ChargeModel.Charge> list = new List<ChargeModel.Charge>();
            if (!IsGetDataSuccess)
            {
                return list;
            }
            foreach (ChargeModel.Charge info in GameChargeModel.data)
            {
                if (info.name.Contains("[商城]"))
                {
                    list.Add(info);
                }
            }
            return list;
        }

        public List<ChargeModel.Charge> GetDayDiscountCharge()
        {
            List<ChargeModel.Charge> list = new List<ChargeModel.Charge>();
            if (!IsGetDataSuccess)
            {
                return list;
            }
            foreach (ChargeModel.Charge info in GameChargeModel.data)
            {
                if (info.name.Contains("[日礼包]"))
                {
                    list.Add(info);
                }
            }
            return list;
        }
        public List<ChargeModel.Charge> GetWeekDiscountCharge()
        {
            List<ChargeModel.Charge> list = new List<ChargeModel.Charge>();
            if (!IsGetDataSuccess)
            {
                return list;
            }
            foreach (ChargeModel.Charge info in GameChargeModel.data)
            {
                if (info.name.Contains("[周礼包]"))
                {
                    list.Add(info);
                }
            }
            return list;
        }

        
        /// <summary>
        /// Starts the fetch on a coroutine and returns at once; callers see the outcome later,
        /// through GameChargeModel and IsGetDataSuccess.
        /// </summary>
        public void GetProductList()
        {
            IEnumeratorTool.StartCoroutine(GetProductListIEnumerator());
        }

        /// <summary>
        /// Posts gameId, channelId, ts and sign as a form to ListAddress. sign is the lowercase hex
        /// MD5 of channelId, ts, gameId and the key joined as a query string in that fixed order,
        /// which differs from the form's field order.
        /// </summary>
        IEnumerator GetProductListIEnumerator()
        {
            // Computed once so the form field and the signed string carry the same timestamp.
            string ts = ConvertDateTimeToLong().ToString();
            WWWForm form = new WWWForm();
            form.AddField("gameId", GameId);
            form.AddField("channelId", ChannelId);
            form.AddField("ts", ts);
            string sign = MD5(string.Format("channelId={0}&ts={1}&gameId={2}&key={3}", ChannelId, ts, GameId, SignKey));
            form.AddField("sign", sign);

            UnityWebRequest webRequest = UnityWebRequest.Post(ListAddress, form);
            yield return webRequest.SendWebRequest();//尝试发送服务器请求
            // On an HTTP or network error, only the error is logged; GameChargeModel and
            // IsGetDataSuccess keep their previous values.
            if (webRequest.isHttpError || webRequest.isNetworkError)
            {
                Debug.Log(webRequest.error);
            }
            else
            {
                Debug.Log(webRequest.downloadHandler.text);
                GameChargeModel = JsonHelper.FromJson<ChargeModel>(webRequest.downloadHandler.text);
                // Success needs both code 1 and an absent msg; any other reply clears
                // IsGetDataSuccess, even though GameChargeModel now holds it.
                if (GameChargeModel.code == 1 && GameChargeModel.msg == null)
                {
                    Debug.Log("获取商品列表成功！");
                    IsGetDataSuccess = true;
                }
                else
                {
                    IsGetDataSuccess = false;
                }
            }

            webRequest.Dispose();//释放所有资源，销毁webRequest对象
        }

        /// <summary>
        /// Returns the 16-byte digest of the UTF-8 bytes as 32 lowercase hex characters; x2 pads
        /// each byte, so 0x0A becomes 0a.
        /// </summary>
        private string MD5(string strText)
        {
            byte[] result = System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(strText));

            StringBuilder sb = new StringBuilder();
            foreach (byte b in result)
            {
                sb.Append(b.ToString("x2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Milliseconds since the Unix epoch in UTC. 621355968000000000 is the DateTime tick count
        /// at the epoch and a tick is 100 ns, so dividing by 10000 gives milliseconds.
        /// </summary>
        private long ConvertDateTimeToLong()
        {
            DateTime dtStart = DateTime.Now;
            dtStart = dtStart.ToUniversalTime();
            long Ticks = dtStart.Ticks;
            long time10 = (Ticks - 621355968000000000L) / 10000;

            return time10;
        }

        /// <summary>
        /// Counts day-limit windows shown by the first branch of DayLimitGiftAction; it starts at 0
        /// and nothing here resets it.
        /// </summary>
        public int DayLimitShowCount;
    }
}
