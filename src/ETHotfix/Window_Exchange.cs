/*
 * Shows a two-tab exchange shop and sends exchange and Alipay-binding requests to the server. Init
 * wires buttons and listeners once, and Open resets the view to the gold tab and asks
 * ExchangeComponent for exchange data. Each Actor_ExchangeInfo reply stores the list and calls
 * SetData, which filters it into goldItemInfos and propItemInfos. The two LoopListView2 callbacks
 * then draw two entries per row from those lists. A prop row's PayButton sets currentExchangeInfo,
 * and the SelectType panel reads it later to build an Actor_ExchangeItem that is sent after a
 * popup confirmation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BDFramework.DataListener;
using BDFramework.Mgr;
using BDFramework.ResourceMgr;
using BDFramework.UFlux;
using BDFramework.UI;
using cfg.common;
using MeldaVex.UI;
using SuperScrollView;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UIManager = BDFramework.UFlux.UIManager;
using UIAttribute = BDFramework.UFlux.UIAttribute;

namespace ETHotfix
{
	/// <summary>
	/// Window registered under WinEnum.Win_Exchange with its prefab path. State lives in the window
	/// instance, so fields like IsShowTips and the Alipay strings last for as long as the instance
	/// does.
	/// </summary>
	[UIAttribute((int)WinEnum.Win_Exchange, "Windows/UFlux/Exchange/Window_Exchange")]
	public class Window_Exchange : AWindow
	{
		/// <summary>
		/// Only the first SetData call calls InitListView. Every later call rebuilds the lists and
		/// refreshes the rows already there.
		/// </summary>
		private bool _isGoldLoopListViewInit;
		/// <summary>
		/// Both list views are read from ScrollView_Gold and ScrollView_Prop in Init, so SetData
		/// must not run before Init.
		/// </summary>
		private LoopListView2 goldLoopListView2;
		private LoopListView2 propLoopListView2;

		/// <summary>
		/// 按钮物品
		/// </summary>
		[TransformPath("Shop/Meun/GoldBtn/BtnName")]
		public Button ItemBtn;

		/// <summary>
		/// 按钮话费
		/// </summary>
		[TransformPath("Shop/Meun/ItemBtn/BtnName")]
		public Button GoldBtn;

		/// <summary>
		/// 话费容器
		/// </summary>
		[TransformPath("ScrollView_Gold")]
		public Transform ScrollView_Gold;

		/// <summary>
		/// 物品容器
		/// </summary>
		[TransformPath("ScrollView_Item")]
		public Transform ScrollView_Prop;

		/// <summary>
		/// 关闭按钮
		/// </summary>
		[TransformPath("Head/btnClose")]
		public Button btnClose;

		/// <summary>
		/// Rebuilt on every SetData call; the row callbacks index into whichever list is current
		/// when a row is drawn.
		/// </summary>
		private List<ExchangeInfo> goldItemInfos;
		private List<ExchangeInfo> propItemInfos;

		/// <summary>
		/// Subtracted from a gold entry's ExchangeId to pick its icon number in OnGetGoldByIndex.
		/// </summary>
		private int startGoldExchangeId;
		/// <summary>
		/// Subtracted from a prop entry's ExchangeId to pick its icon, e.g. ExchangeId 103 gives 3
		/// and the asset "hb03".
		/// </summary>
		private int startItemExchangeId = 100;

		[TransformPath("Info")]
		public Transform TipsInfo;

		[TransformPath("Load")]
		public Transform Load;

		[TransformPath("SelectType")]
		public Transform SelectTypeTrans;

		[TransformPath("Info/Main/ON/ONButton")]
		public Button btnOkInfoBtn;
		[TransformPath("Info/bg")]
		public Button btnCloseInfoBtn;

		/// <summary>
		/// Set after the first successful exchange with id 101 to 109, whatever the type, so
		/// TipsInfo can open at most once per window instance.
		/// </summary>
		private bool IsShowTips = false;
		
		[TransformPath("Shop/GoldCoinButton/num")]
		private Text txtGoldCoin;

		[TransformPath("Shop/RedDiamondButton/num")]
		private Text txtRedDiamond;
		
		/// <summary>
		/// Set by a prop row's PayButton and read by the SelectType confirm button; that panel only
		/// opens after this is set.
		/// </summary>
		ExchangeInfo currentExchangeInfo;
		int currentSelectType = 1;   //当前兑换类型，1-微信 2-支付宝
		/// <summary>
		/// Empty name or account is treated as "no Alipay bound" by the confirm button; filled from
		/// exchange info replies and from a successful bind reply.
		/// </summary>
		string AlipayName = "";
		string AlipayAccount = "";

		public Window_Exchange(string path) : base(path)
		{
		}

		public Window_Exchange(Transform transform) : base(transform)
		{
		}

		public override void Init()
		{
			base.Init();

			// Panels start hidden; Open later picks the gold tab as the visible one.
			TipsInfo.gameObject.SetActive(false);
			Load.gameObject.SetActive(false);
			ScrollView_Prop.gameObject.SetActive(false);
			goldItemInfos = new List<ExchangeInfo>();
			propItemInfos = new List<ExchangeInfo>();
			
			#region 监听窗口改变事件
			// Any ChangeWindow message reaches OnChangeWindowListener, which may close this
			// window.
			DataListenerTools.AddListener(DataListenerServer.Create("ChangeWindow"), Msg.ChangeWindow, OnChangeWindowListener);
			#endregion
			
			goldLoopListView2 = ScrollView_Gold.GetComponent<LoopListView2>();
			propLoopListView2 = ScrollView_Prop.GetComponent<LoopListView2>();

			// Closing also advances the novice guide to step 12, after the step 11 target
			// registered below.
			btnClose.onClick.AddListener(() =>
			{
				Close();
				NoviceComponent.Instance.ShowNoviceStep(12);
			});
			
			#region 兑换界面
			// The ItemBtn field is bound to the GoldBtn/BtnName path and the GoldBtn field to the
			// ItemBtn/BtnName path; the handlers below go by field name. Clicking GoldBtn shows
			// the gold list, hides GoldBtn's parent and shows ItemBtn's parent, so only the button
			// for the other tab is visible.
			GoldBtn.onClick.AddListener(
				() =>
					{
						if (ScrollView_Gold.gameObject.activeSelf)
						{
							return;
						}

						if (ScrollView_Prop.gameObject.activeSelf)
						{
							ScrollView_Prop.gameObject.SetActive(false);
						}

						ScrollView_Gold.gameObject.SetActive(true);
						ItemBtn.transform.parent.gameObject.SetActive(true);
						GoldBtn.transform.parent.gameObject.SetActive(false);
						
						//设置红点提示
						GoldBtn.gameObject.transform.parent.Find("TipsNotice").gameObject.SetActive(false);
					});
			// Mirror of the GoldBtn handler for the prop list; it also clears the red dot under
			// ItemBtn's parent.
			ItemBtn.onClick.AddListener(
				() =>
					{
						if (ScrollView_Prop.gameObject.activeSelf)
						{
							return;
						}

						if (ScrollView_Gold.gameObject.activeSelf)
						{
							ScrollView_Gold.gameObject.SetActive(false);
						}

						ScrollView_Prop.gameObject.SetActive(true);
						ItemBtn.transform.parent.gameObject.SetActive(false);
						GoldBtn.transform.parent.gameObject.SetActive(true);
						
						//设置红点提示
						ItemBtn.gameObject.transform.parent.Find("TipsNotice").gameObject.SetActive(false);
					});
			

			// 监听获取兑换奖励的按钮事件
			DataListenerTools.AddListener(DataListenerComponent.Instance.ProtoDataListenerServer,
								Msg.ExchangeItem, (Actor_ExchangeItem p) =>
								{
									// Error 0 means success; on failure the handler skips to
									// hiding Load and showing the server message.
									if (p.Error == 0)
									{
										// Only item ids above 100 are added to the bag, after
										// which AllBagInfo is republished with the updated bag.
										if (p.ItemInfo.ItemId > 100)
										{
											BagComponent.Instance.ItemNumChange((int) p.ItemInfo.ItemId, (int) p.ItemInfo.Num);
											DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AllBagInfo);
											DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AllBagInfo, BagComponent.Instance.ItemInfos);
										}
										// Requests exchange data again; the AllExchangeInfo
										// listener below stores it and calls SetData to redraw
										// stock and limits.
										ExchangeComponent.Instance.GetExchangeInfo();
										
										// Ids 101 to 109 open TipsInfo only when the chosen type
										// is 1 (WeChat), but IsShowTips is set either way, so a
										// later WeChat exchange won't show it.
										if (p.ExchangeId >= 101 && p.ExchangeId <= 109 && !IsShowTips)
										{
											if (currentSelectType == 1)
											{
												TipsInfo.gameObject.SetActive(true);
											}
											IsShowTips = true;
										}
										
										SelectTypeTrans.Find("SetAlipay").gameObject.SetActive(false);
										SelectTypeTrans.gameObject.SetActive(false);
									}
									// Load, shown when a request is sent, is hidden on both
									// success and failure.
									Load.gameObject.SetActive(false);
									FlyingComponent.Instance.ShowTips(p.Message);
								});
			
			// 接收兑换信息
			DataListenerTools.AddListener(DataListenerComponent.Instance.ProtoDataListenerServer,
										  Msg.AllExchangeInfo, (Actor_ExchangeInfo o) =>
																   {
																	   // The reply carries the bound Alipay name and
																	   // account, so a reopened window knows whether
																	   // binding is still needed.
																	   AlipayName = o.Name;
																	   AlipayAccount = o.Account;
																	   ExchangeComponent.Instance.ExchangeInfos = o.ExchangeInfos;
																	   SetData();
																   });

			btnOkInfoBtn.onClick.AddListener(
				() =>
					{
						TipsInfo.gameObject.SetActive(false);
					});
			btnCloseInfoBtn.onClick.AddListener(
				() =>
					{
						TipsInfo.gameObject.SetActive(false);
					});
			
			// 设置新手指引位置
			NoviceComponent.Instance.SetStepGameObjectAndAction(11, Transform.Find("NoviceGo2").gameObject);
			#endregion
			
			#region 红点监听

			DataListenerTools.AddListener(DataListenerComponent.Instance.CustomDataListenerServer, Msg.RedPoint, OnRedPointCtrl);
			
			#endregion
			
			// 设置金币钻石更新侦听
			DataListenerTools.AddListener(DataListenerServer.GetService("UpdateGold"), Msg.UpdateGold, (o) =>
			{
				Actor_UpdateUserGold message = o as Actor_UpdateUserGold;
				// Example: 123456789 is at least 100000000, so it shows 123456789/100000000
				// formatted "#0.00", i.e. "1.23亿"; 12345 shows "1.23万"; 9999 shows "9999".
				txtGoldCoin.text = message.AllGold < 10000 ? message.AllGold.ToString() : message.AllGold < 100000000 ? (message.AllGold / 10000f).ToString("#0.00") + "万" : (message.AllGold / 100000000f).ToString("#0.00") + "亿";
			});
			DataListenerTools.AddListener(DataListenerServer.GetService("UpdateRedDiamond"), Msg.UpdateRedDiamond, (o) =>
			{
				Actor_UpdateUserRedDiamond message = o as Actor_UpdateUserRedDiamond;
				txtRedDiamond.text = message.AllRedDiamond < 10000 ? message.AllRedDiamond.ToString() : message.AllRedDiamond < 100000000 ? (message.AllRedDiamond / 10000f).ToString("#0.00") + "万" : (message.AllRedDiamond / 100000000f).ToString("#0.00") + "亿";                
			});
			
			#region 兑换类型选择
			// Confirms the exchange type for currentExchangeInfo. The toggles are checked in
			// order, so if both are on Alipay wins, and if neither is on the previous type is kept
			// (initially 1).
			SelectTypeTrans.Find("ON/ONButton").GetComponent<Button>().onClick.AddListener(() => 
			{
				if (SelectTypeTrans.Find("List/Wechat").GetComponent<Toggle>().isOn)
				{
					currentSelectType = 1;
				}
				if (SelectTypeTrans.Find("List/Alipay").GetComponent<Toggle>().isOn)
				{
					currentSelectType = 2;
				}
				
				// Example: Num 25000 gives "2.5万" (no fixed decimals); Num 10000 stays "10000"
				// because the test is strictly greater.
				var num = currentExchangeInfo.Num + "";
				if (currentExchangeInfo.Num > 10000)
				{
					num = currentExchangeInfo.Num / 10000f + "万";
				}
				
				// The WeChat path asks for confirmation only; the Yes action sends the request,
				// shows Load and closes the popup.
				if (currentSelectType == 1)
				{
					CustomQuestionMsg msg = new CustomQuestionMsg();
				
					msg.Info = "是否消费<color=#C92E14>" + num + "钻石</color>兑换<color=#C92E14>" + currentExchangeInfo.ExchangeName + "</color>到<color=#C92E14>微信账户</color>？";
					msg.YesAction = () =>
					{
						SessionComponent.Instance.Session.Send(new Actor_ExchangeItem() { ExchangeId = currentExchangeInfo.ExchangeId, ExchangeNum = 1, Type = currentSelectType });
						Load.gameObject.SetActive(true);
						UIManager.Inst.CloseWindow(WinEnum.Win_Popout, true);
					};
					UIManager.Inst.ShowWindow(WinEnum.Win_Popout, true, UILayer.Top);
					UIManager.Inst.SendMessage(WinEnum.Win_Popout, new UIMessageData(WinMsg.CustomQuestionMsg, msg));
					return;
				}

				// With no bound Alipay data the bind panel opens with empty inputs instead of
				// sending; otherwise the confirmation text shows the stored name and account.
				if (string.IsNullOrEmpty(AlipayName) || string.IsNullOrEmpty(AlipayAccount))
				{
					FlyingComponent.Instance.ShowTips("账户尚未绑定支付宝，请先绑定支付宝账号");
					SelectTypeTrans.Find("SetAlipay").gameObject.SetActive(true);
					SelectTypeTrans.Find("SetAlipay/Info/NameInput").GetComponent<InputField>().text = "";
					SelectTypeTrans.Find("SetAlipay/Info/AccountInput").GetComponent<InputField>().text = "";
				}
				else
				{
					CustomQuestionMsg msg = new CustomQuestionMsg();

					msg.Info = "是否消费<color=#C92E14>" + num + "钻石</color>兑换<color=#C92E14>" + currentExchangeInfo.ExchangeName + "</color>到<color=#C92E14>支付宝账户</color>\n支付宝姓名："+ AlipayName + "\n支付宝账号(或手机号)：" + AlipayAccount;
					msg.YesAction = () =>
					{
						SessionComponent.Instance.Session.Send(new Actor_ExchangeItem() { ExchangeId = currentExchangeInfo.ExchangeId, ExchangeNum = 1, Type = currentSelectType });
						Load.gameObject.SetActive(true);
						UIManager.Inst.CloseWindow(WinEnum.Win_Popout, true);
					};
					UIManager.Inst.ShowWindow(WinEnum.Win_Popout, true, UILayer.Top);
					UIManager.Inst.SendMessage(WinEnum.Win_Popout, new UIMessageData(WinMsg.CustomQuestionMsg, msg));
				}
			});
			// Closes the type panel only; currentExchangeInfo keeps its value until another
			// PayButton sets it.
			SelectTypeTrans.Find("OFF/OFFButton").GetComponent<Button>().onClick.AddListener(() => 
			{
				SelectTypeTrans.gameObject.SetActive(false);
			});
			
			SelectTypeTrans.Find("SetAlipay/OFF/OFFButton").GetComponent<Button>().onClick.AddListener(() =>
			{
				SelectTypeTrans.Find("SetAlipay").gameObject.SetActive(false);
			});
			
			// Binding sends the typed name and account only after popup confirmation; empty fields
			// stop here with a tip.
			SelectTypeTrans.Find("SetAlipay/ON/ONButton").GetComponent<Button>().onClick.AddListener(() =>
			{
				// 未填写完整提示
				var name = SelectTypeTrans.Find("SetAlipay/Info/NameInput").GetComponent<InputField>().text;
				var account = SelectTypeTrans.Find("SetAlipay/Info/AccountInput").GetComponent<InputField>().text;
				if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(account))
				{
					FlyingComponent.Instance.ShowTips("请正确填写信息");
					return;
				}
				
				// 支付宝填写弹出界面
				CustomQuestionMsg msg = new CustomQuestionMsg();
				
				msg.Info = "是否确认绑定该<color=#C92E14>支付宝账户</color>\n支付宝姓名：<color=yellow>" + name +
						   "</color>\n支付宝账号(或手机号)：<color=yellow>" + account + "</color>\n<color=red>注意！该填写无法检验，确认后将无法修改\n请谨慎选择</color>";
				msg.YesAction = () =>
				{
					SessionComponent.Instance.Session.Send(new Actor_AlipayDataSet() { Name = name, Account = account});
					UIManager.Inst.CloseWindow(WinEnum.Win_Popout, true);
				};
				UIManager.Inst.ShowWindow(WinEnum.Win_Popout, true, UILayer.Top);
				UIManager.Inst.SendMessage(WinEnum.Win_Popout, new UIMessageData(WinMsg.CustomQuestionMsg, msg));
			});

			#region 填写支付宝返回信息
			DataListenerTools.AddListener(DataListenerComponent.Instance.ProtoDataListenerServer,
										  Msg.AlipayDataSet, (Actor_AlipayDataSet o) =>
										  {
											  if (o.Error != 0)
											  {
												  FlyingComponent.Instance.ShowTips(o.Message);
												  return;
											  }
								
											  // On success the stored values come from the input
											  // fields as they read when the reply arrives, not
											  // from fields of the reply.
											  var name = SelectTypeTrans.Find("SetAlipay/Info/NameInput").GetComponent<InputField>().text;
											  var account = SelectTypeTrans.Find("SetAlipay/Info/AccountInput").GetComponent<InputField>().text;
											  AlipayName = name;
											  AlipayAccount = account;
											  
											  FlyingComponent.Instance.ShowTips(o.Message);
											  SelectTypeTrans.Find("SetAlipay").gameObject.SetActive(false);
										  });
			#endregion
			#endregion
		}
		
		/// <summary>
		/// 红点
		/// </summary>
		/// <param name="obj"></param>
		private void OnRedPointCtrl(object obj)
		{
			// Payload form is "key_state", e.g. "exchangehb_1" splits into ["exchangehb","1"] and
			// turns on the red dot under GoldBtn's parent. A payload without exactly one '_' is
			// ignored; a non-numeric state makes int.Parse throw.
			var tip = obj.ToString().Split('_');
			if (tip.Length == 2)
			{
				// Only the exchangehb and exchangegold keys change anything here; the other listed
				// keys fall through with no effect.
				var state = int.Parse(tip[1]) == 1;
				switch (tip[0])
				{
					case "sign":
					{
						break;
					}
					case "task":
					{
						break;
					}
					case "mail":
					{
						break;
					}
					case "online":
					{
						break;
					}
					case "exchange":
					{
						break;
					}
					case "exchangehb":
					{
						GoldBtn.gameObject.transform.parent.Find("TipsNotice").gameObject.SetActive(state);
						break;
					}
					case "exchangegold":
					{
						ItemBtn.gameObject.transform.parent.Find("TipsNotice").gameObject.SetActive(state);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Filters ExchangeComponent.Instance.ExchangeInfos into gold entries (ItemId equal to
		/// ItemType.Gold) and prop entries (ItemId 4), then draws or redraws both lists.
		/// </summary>
		private void SetData()
		{
			// 第一次获取本地信息滑动窗口会有bug所以屏蔽第一次刷新
			// _isGoldLoopListViewInit 用于第一次获取数据
			if (!_isGoldLoopListViewInit)
			{
				goldItemInfos.Clear();
				propItemInfos.Clear();
				// 对数据进行筛选               
				goldItemInfos = ExchangeComponent.Instance.ExchangeInfos.ToList().FindAll(o => o.ItemInfo.ItemId == (int)ItemType.Gold);
				propItemInfos = ExchangeComponent.Instance.ExchangeInfos.ToList().FindAll(o => o.ItemInfo.ItemId == 4);

				// 抵用券和微信红包的已经领取过的奖励都排至末尾
				var tmpQuan = propItemInfos.Find((p) => { return p.ExchangeId == 101; });
				// Entries 101 and 102 with Stock 0 are moved to the end, 101 first. Example:
				// [101,102,103] with both at 0 stock becomes [103,101,102].
				if (tmpQuan != null && tmpQuan.Stock == 0)
				{
					propItemInfos.Remove(tmpQuan);
					propItemInfos.Add(tmpQuan);
				}

				var tmpHB = propItemInfos.Find((p) => { return p.ExchangeId == 102; });
				if (tmpHB != null && tmpHB.Stock == 0)
				{
					propItemInfos.Remove(tmpHB);
					propItemInfos.Add(tmpHB);
				}
				
				// 每个格子有两个候选项，得到总共需要的格子数得除以2。由于取整问题，最后如果还有剩余补个格子，最后一个会被隐藏。
				goldLoopListView2.InitListView(goldItemInfos.Count / 2 + 1, OnGetGoldByIndex);
				goldLoopListView2.RefreshAllShownItem();
				// Row count is Count/2+1. Example: 5 entries give 3 rows, with the second slot of
				// row 2 hidden; 4 entries also give 3 rows, with both slots of row 2 hidden.
				propLoopListView2.InitListView(propItemInfos.Count / 2 + 1, OnGetPropByIndex);
				propLoopListView2.RefreshAllShownItem();
				_isGoldLoopListViewInit = true;
			}
			else
			{
				// Rebuilds the lists from the fresh ExchangeInfos, so stock and limits follow the reply,
				// and repeats the moves made on the first call.
				goldItemInfos = ExchangeComponent.Instance.ExchangeInfos.ToList().FindAll(o => o.ItemInfo.ItemId == (int)ItemType.Gold);
				propItemInfos = ExchangeComponent.Instance.ExchangeInfos.ToList().FindAll(o => o.ItemInfo.ItemId == 4);
				var tmpQuan = propItemInfos.Find((p) => { return p.ExchangeId == 101; });
				if (tmpQuan != null && tmpQuan.Stock == 0)
				{
					propItemInfos.Remove(tmpQuan);
					propItemInfos.Add(tmpQuan);
				}
				
				var tmpHB = propItemInfos.Find((p) => { return p.ExchangeId == 102; });
				if (tmpHB != null && tmpHB.Stock == 0)
				{
					propItemInfos.Remove(tmpHB);
					propItemInfos.Add(tmpHB);
				}
				
				// The row count set by InitListView stays as it was; shown rows are redrawn from
				// the new lists.
				goldLoopListView2.RefreshAllShownItem();
				propLoopListView2.RefreshAllShownItem();
			}
		}

		/// <summary>
		/// Runs on each opening: requests fresh exchange data, shows novice step 11, and fills the
		/// currency labels from UserComponent until update messages arrive.
		/// </summary>
		public override async void Open()
		{
			base.Open();
			
			ExchangeComponent.Instance.GetExchangeInfo();

			// 检测新手指引
			NoviceComponent.Instance.ShowNoviceStep(11);

			Load.gameObject.SetActive(false);
			
			// 设置钻石
			var model = UserComponent.Instance;
			// Same thresholds as the update listeners: below 10000 raw, below 100000000 in 万 with
			// two decimals, else in 亿.
			txtRedDiamond.text = model.User.RedDiamond < 10000
				? model.User.RedDiamond.ToString()
				: model.User.RedDiamond < 100000000
					? (model.User.RedDiamond / 10000f).ToString("#0.00") + "万"
					: (model.User.RedDiamond / 100000000f).ToString("#0.00") + "亿";
					
			// 设置金币
			txtGoldCoin.text = model.User.Gold < 10000
				? model.User.Gold.ToString()
				: model.User.Gold < 100000000
					? (model.User.Gold / 10000f).ToString("#0.00") + "万"
					: (model.User.Gold / 100000000f).ToString("#0.00") + "亿";

			if (ScrollView_Prop.gameObject.activeSelf)
			{
				ScrollView_Prop.gameObject.SetActive(false);
			}
			// Always reopens on the gold tab with the type and Alipay panels closed, whatever tab
			// was last shown.
			ScrollView_Gold.gameObject.SetActive(true);
			ItemBtn.transform.parent.gameObject.SetActive(true);
			GoldBtn.transform.parent.gameObject.SetActive(false);
			
			SelectTypeTrans.gameObject.SetActive(false);
			SelectTypeTrans.Find("SetAlipay").gameObject.SetActive(false);
		}


		/// <summary>
		/// 话费列表视窗
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		LoopListViewItem2 OnGetGoldByIndex(LoopListView2 listView, int index)
		{
			// Row callback for the gold list; each row holds slots Item1 and Item2 for entries
			// index*2 and index*2+1.
			if (index < 0)
			{
				return null;
			}

			LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab");

			/// 一个格子显示2个物品
			for (int i = 0; i < 2; i++)
			{
				///得到物品信息索引
				var infoIndex = index * 2 + i;

				// Slots past the end of the list are hidden, which covers the extra row added by
				// Count/2+1.
				if (infoIndex >= goldItemInfos.Count)
				{
					item.transform.Find("Item" + (i + 1)).gameObject.SetActive(false);
					continue;
				}
				
				// Only limits above 5 hide an entry. Example: VipLimit 6 with user VIP 4 is
				// hidden; VipLimit 3 with VIP 0 is still shown, with a "VIP3" badge. A hidden slot
				// leaves a gap in its row rather than shifting later entries.
				if (goldItemInfos[infoIndex].VipLimit > 5 && UserComponent.Instance.User.VIP < goldItemInfos[infoIndex].VipLimit)
				{
					item.transform.Find("Item" + (i + 1)).gameObject.SetActive(false);
					continue;
				}

				Transform trans = item.transform.Find("Item" + (i + 1));
				trans.gameObject.SetActive(true);

				// Example: Num 15000 shows "1.5万"; Num 8000 shows "8000".
				trans.transform.Find("PriceText").GetComponent<Text>().text = goldItemInfos[infoIndex].Num > 10000 ? (goldItemInfos[infoIndex].Num / 10000f) + "万" : goldItemInfos[infoIndex].Num.ToString();
				trans.transform.Find("ItemText").GetComponent<Text>().text = goldItemInfos[infoIndex].ExchangeName;

				if (goldItemInfos[infoIndex].VipLimit == 0)
				{
					trans.transform.Find("Vip").gameObject.SetActive(false);
				}
				else
				{
					trans.transform.Find("Vip").gameObject.SetActive(true);
					trans.transform.Find("Vip/Text").GetComponent<Text>().text = "VIP" + goldItemInfos[infoIndex].VipLimit;
				}
				
				// 设置折扣
				if (LoginHelper.GetChannelId() == 1020)
				{
					trans.transform.Find("Discount/Text").GetComponent<Text>().text = "8折";
				}
				else
				{
					trans.transform.Find("Discount/Text").GetComponent<Text>().text = "5折";
				}
				// A stock above 10 shows no limit text; 10 or below shows the remaining daily
				// count, including 0.
				if (goldItemInfos[infoIndex].Stock > 10)
				{
					trans.transform.Find("TextLimit").GetComponent<Text>().text = "";
				}
				else
				{
					trans.transform.Find("TextLimit").GetComponent<Text>().text = "当日可领取" + goldItemInfos[infoIndex].Stock + "次";
				}

				// The icon number is clamped at 6, so every id at or above startGoldExchangeId+6
				// shares icon "j6".
				var imageId = goldItemInfos[infoIndex].ExchangeId - startGoldExchangeId;
				if (imageId > 6)
				{
					imageId = 6;
				}
				var iconPath = "j" + imageId;
				var iconName = "Prefabs/Items/" + iconPath;
				
				// 设置图片
				BResources.AsyncLoad<GameObject>(iconName, (spr) =>
				{
					if (spr != null)
					{
						trans.transform.Find("ItemImg").GetComponent<Image>().sprite = spr.GetComponent<SpriteRenderer>().sprite;
						trans.transform.Find("ItemImg").GetComponent<Image>().SetNativeSize();
					}
				});
				
				//设置是否能够兑换，如果库存大于0并且钻石足够才要设置
				if (goldItemInfos[infoIndex].Stock > 0 && UserComponent.Instance.User.RedDiamond >= goldItemInfos[infoIndex].Num)
				{
					// The marker needs stock above 0 and RedDiamond at least the price. Example:
					// Num 5000 with 4999 diamonds leaves it off.
					trans.transform.Find("CanExchange").gameObject.SetActive(true);
				}
				else			
				{
					trans.transform.Find("CanExchange").gameObject.SetActive(false);
				}

				Button btn = trans.transform.Find("PayButton").GetComponent<Button>();
				// Clears earlier handlers so a button filled again does not run several popups per
				// click.
				btn.onClick.RemoveAllListeners();
				
				// The entry is captured once, so a click opens the entry drawn here even if
				// SetData swaps the list afterwards.
				ExchangeInfo iteminfo = goldItemInfos[infoIndex];
				btn.onClick.AddListener(() =>
				{
					UIManager.Inst.ShowWindow(WinEnum.Win_Popout, true, UILayer.Top);
					// Gold entries go straight to the popout window with an ExchangeMessage; they
					// do not use the type panel or the real-name check.
					UIMessageData msg = new UIMessageData(WinMsg.ExchangeMessage, iteminfo);
					UIManager.Inst.SendMessage(WinEnum.Win_Popout, msg);
				});
			}

			return item;
		}
		
		/// <summary>
		/// 物品列表视窗
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		LoopListViewItem2 OnGetPropByIndex(LoopListView2 listView, int index)
		{
			if (index < 0)
			{
				return null;
			}

			LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab");
			
			/// 一个格子显示2个物品
			for (int i = 0; i < 2; i++)
			{
				///得到物品信息索引
				var infoIndex = index * 2 + i;

				if (infoIndex >= propItemInfos.Count)
				{
					item.transform.Find("Item" + (i + 1)).gameObject.SetActive(false);
					continue;
				}
								
				if (propItemInfos[infoIndex].VipLimit > 5 && UserComponent.Instance.User.VIP < propItemInfos[infoIndex].VipLimit)
				{
					item.transform.Find("Item" + (i + 1)).gameObject.SetActive(false);
					continue;
				}

				Transform trans = item.transform.Find("Item" + (i + 1));
				trans.gameObject.SetActive(true);

				trans.transform.Find("PriceText").GetComponent<Text>().text = propItemInfos[infoIndex].Num > 10000 ? (propItemInfos[infoIndex].Num / 10000f) + "万" : propItemInfos[infoIndex].Num.ToString();
				trans.transform.Find("ItemText").GetComponent<Text>().text = propItemInfos[infoIndex].ExchangeName;
				
				// Ids 101 and 102 get the IsNewer badge and, below, a lifetime limit instead of a
				// daily one.
				if (propItemInfos[infoIndex].ExchangeId == 101 || propItemInfos[infoIndex].ExchangeId == 102)
				{
					trans.transform.Find("IsNewer").gameObject.SetActive(true);
				}
				else
				{
					trans.transform.Find("IsNewer").gameObject.SetActive(false);
				}
				
				if (propItemInfos[infoIndex].VipLimit == 0)
				{
					trans.transform.Find("Vip").gameObject.SetActive(false);
				}
				else
				{
					trans.transform.Find("Vip").gameObject.SetActive(true);
					trans.transform.Find("Vip/Text").GetComponent<Text>().text = "VIP" + propItemInfos[infoIndex].VipLimit;
				}

				// HasGet is reset first, so a reused slot does not keep it; it is shown again only
				// for 101 or 102 with stock 10 or below and exactly 0.
				trans.transform.Find("HasGet").gameObject.SetActive(false);
				
				// 今日总共获取次数
				if (propItemInfos[infoIndex].Stock > 10)
				{
					trans.transform.Find("TextLimit").GetComponent<Text>().text = "";
				}
				else if (propItemInfos[infoIndex].ExchangeId == 101 || propItemInfos[infoIndex].ExchangeId == 102)
				{
					trans.transform.Find("TextLimit").GetComponent<Text>().text = "终生可领取" + propItemInfos[infoIndex].Stock + "次";
					trans.transform.Find("HasGet").gameObject.SetActive(propItemInfos[infoIndex].Stock == 0);
				}
				else
				{
					trans.transform.Find("TextLimit").GetComponent<Text>().text = "当日可领取" + propItemInfos[infoIndex].Stock + "次";
				}

				// Icon number is ExchangeId minus 100, clamped at 7. Example: 110 gives 10,
				// clamped to "hb07".
				var imageId = propItemInfos[infoIndex].ExchangeId - startItemExchangeId;
				if (imageId > 7)
				{
					imageId = 7;
				}
				var iconPath = "hb0" + imageId;
				var iconAssetPath = "Prefabs/Items/" + iconPath;
				
				// 设置图片
				BResources.AsyncLoad<GameObject>(iconAssetPath, (spr) =>
				{
					if (spr != null)
					{
						trans.transform.Find("ItemImg").GetComponent<Image>().sprite = spr.GetComponent<SpriteRenderer>().sprite;
						trans.transform.Find("ItemImg").GetComponent<Image>().SetNativeSize();
					}
				});
				
				//设置是否能够兑换，如果库存大于0并且钻石足够才要设置
				if (propItemInfos[infoIndex].Stock > 0 && UserComponent.Instance.User.RedDiamond >= propItemInfos[infoIndex].Num)
				{
					trans.transform.Find("CanExchange").gameObject.SetActive(true);
				}
				else			
				{
					trans.transform.Find("CanExchange").gameObject.SetActive(false);
				}

				Button btn = trans.transform.Find("PayButton").GetComponent<Button>();
				btn.onClick.RemoveAllListeners();
				
				ExchangeInfo iteminfo = propItemInfos[infoIndex];
				btn.onClick.AddListener(() =>
				{
					// Without real-name status the click opens the real-name window and leaves
					// currentExchangeInfo unchanged.
					if (!UserComponent.Instance.User.IsRealName)
					{
						FlyingComponent.Instance.ShowTips("根据国家法律法规，请先进行实名认证");
						UIManager.Inst.ShowWindow(WinEnum.Win_RealName, true, UILayer.Center);
					}
					else
					{
						// Sets the entry that the type panel's confirm button will exchange, and
						// defaults the choice to WeChat each time.
						currentExchangeInfo = iteminfo;
						SelectTypeTrans.gameObject.SetActive(true);
						SelectTypeTrans.Find("List/Wechat").GetComponent<Toggle>().isOn = true;
					}
				});
			}

			return item;
		}
		

		/// <summary>
		/// 切换窗口
		/// </summary>
		private void OnChangeWindowListener(object o)
		{
			// The payload must be a boxed int, or the cast throws. A message naming this window
			// closes it unconditionally; any other id closes it only if it is open.
			var windowId = (int)o;
			if (windowId == (int)WinEnum.Win_Exchange)
			{
				Close();
			}
			else
			{
				if (IsOpen)
				{
					Close();
				}
			}
		}

		[UIMessage(17)]
		private void RedPacketMessage(UIMessageData msg)
		{
			// Switches to the prop tab like ItemBtn's handler, but without its early return and
			// without clearing the red dot.
			if (ScrollView_Gold.gameObject.activeSelf)
			{
				ScrollView_Gold.gameObject.SetActive(false);
			}
			ScrollView_Prop.gameObject.SetActive(true);
			ItemBtn.transform.parent.gameObject.SetActive(false);
			GoldBtn.transform.parent.gameObject.SetActive(true);
		}

		/// <summary>
		/// 首次红包兑换
		/// </summary>
		/// <param name="msg"></param>
		[UIMessage((int)WinMsg.ExchangeFirstRedPacket)]
		private void ExchangeFirstRedPacket(UIMessageData msg)
		{
			// A string that fails to parse leaves exchangeId at 0, and ids of 0 or below send
			// nothing. The request leaves Type unset, and Load stays visible until the
			// ExchangeItem reply hides it.
			string str = msg.GetData<string>();
			int exchangeId = 0;
			int.TryParse(str, out exchangeId);
			if (exchangeId > 0)
			{
				SessionComponent.Instance.Session.Send(new Actor_ExchangeItem() { ExchangeId = exchangeId, ExchangeNum = 1});
				Load.gameObject.SetActive(true);
			}
		}
	}
}
