/*
 * Shows three gift slots for one price tier in ChargeComponent.Instance.LeiChongGiftChargeIds.
 * Open resets the tier, asks the server for the player's charge details and selects the first menu
 * toggle. The reply comes back through the listener registered in Init. It is cached in
 * UserChargeDetails and then drawn by ReflushLeiChongData. Switching toggles changes priceType and
 * redraws from the cached reply. A slot becomes buyable only after the slot before it is bought.
 */
using BDFramework.UFlux;
using ETHotfix;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using BDFramework.Mgr;
using BDFramework.DataListener;
using BDFramework.UI;
using System.Collections.Generic;

namespace MeldaVex.UI
{
	[UIAttribute((int)WinEnum.Win_LeiChong, @"Windows/UFlux/LeiChong/Window_LeiChong")]
	public class Window_LeiChong : AWindow
	{
		//--------- UI property ---------//
		[TransformPath("CloseBtn")]
		public Button BtnClose;

		[TransformPath("HelpBtn")]
		public Button BtnHelp;
		
		[TransformPath("Data")]
		public Transform PriceRewardsTrans;
		
		[TransformPath("Menu")]
		public Transform MenuTrans;
		
		/// <summary>
		/// Zero-based tier index: toggle N sets it to N-1.
		/// </summary>
		private int priceType = 0;
		
		/// <summary>
		/// Stays null until the first server reply, and ReflushLeiChongData draws nothing before
		/// then.
		/// </summary>
		private Actor_GetUserChargeDetails UserChargeDetails;
		
		public Window_LeiChong(string path) : base(path)
		{
		}

		public Window_LeiChong(Transform transform) : base(transform)
		{
		}
		

		public override void Init()
		{
			base.Init();
			
			BtnClose.onClick.AddListener(()=>
			{
				Close();

				// After this window closes, the next window waiting in FirPoputUpQueue is shown,
				// so queued popups appear one after another.
				if (NoviceComponent.Instance.FirPoputUpQueue.Count > 0)
				{
					var nextWin = NoviceComponent.Instance.FirPoputUpQueue.Dequeue();
					UIManager.Inst.ShowWindow(nextWin, true, UILayer.Center);
				}
			});
			
			//订阅服务器返回  3.30
			DataListenerTools.AddListener<Actor_GetUserChargeDetails>(DataListenerComponent.Instance.ProtoDataListenerServer,
			  Msg.UserChargeDetails, OnGetUserChargeDetails);
			
			
			//子菜单button注册
			for (int i = 1; i <= 3; i++)
			{
				// A fresh copy for each iteration; capturing i directly would make all three
				// handlers see 4 once the loop ends.
				var tempIndex = i;
				MenuTrans.Find(string.Format("Toggle{0}", i)).GetComponent<Toggle>().onValueChanged.AddListener((p) =>
				{
					// Turning a toggle off, or reselecting the current tier, does nothing.
					if (p && this.priceType != tempIndex - 1)
					{
						this.priceType = tempIndex - 1;
						ReflushLeiChongData();
					}
				});
			}

			BtnHelp.onClick.AddListener(() =>
			{
				UIManager.Inst.ShowWindow(WinEnum.Win_Popout, true, UILayer.Top);
				
				string helpmsg = "活动规则\n1.惊喜连充活动分为18 / 88 / 168三个档位，每档可购买3次，购买完前一档方可开启下次购买资格。\n2.每档礼包每日可购买3次，多次购买可获得超值返利，活动每日重置。";
				UIMessageData messageData = new UIMessageData(WinMsg.CustomMessage, helpmsg);
				UIManager.Inst.SendMessage(WinEnum.Win_Popout, messageData);
			});
		}
		
		/// <summary>
		/// 收到玩家充值信息
		/// </summary>
		/// <param name="obj"></param>
		private void OnGetUserChargeDetails(Actor_GetUserChargeDetails obj)
		{
			this.UserChargeDetails = obj;
			
			//刷新数据
			ReflushLeiChongData();
		}

		private void ReflushLeiChongData()
		{
			if (this.UserChargeDetails == null)
			{
				return;
			}
			
			if (priceType < 0)
			{
				return;
			}
			if (priceType > ChargeComponent.Instance.LeiChongGiftChargeIds.Count - 1)
			{
				return;
			}
			
			// Each tier entry must hold at least three good ids, read as priceIds[0] to
			// priceIds[2].
			var priceIds = ChargeComponent.Instance.LeiChongGiftChargeIds[priceType];
			
			// Highest slot number bought so far. Slots are checked in ascending order, so at slot
			// i it covers only slots below i. Example: slot 1 is bought and slot 2 is not. Slot 2
			// gets the buy button because 2 == 1 + 1, and slot 3 is locked with text asking for 2
			// purchases.
			int maxBuyIndex = 0;
			for (int i = 1; i <= 3; i++)
			{
				var chargeData = ChargeComponent.Instance.GetChargeByGoodId(priceIds[i - 1]);
				if (chargeData != null)
				{
					var hasbuy = UserChargeDetails.DayBuyChargeGoods.Contains(chargeData.Id);
					if (hasbuy)
					{
						maxBuyIndex = i;
					}

					// expand holds pairs such as [[101,5],[102,3]], each an item id then a count;
					// entries of any other length are skipped below.
					var rewardItems = LitJson.JsonMapper.ToObject<List<List<int>>>(chargeData.expand);
					// Every reward node is hidden first so nothing from a previous tier stays
					// visible. Reward nodes are named after item ids.
					PriceRewardsTrans.Find($"{i}/Items/{1}").gameObject.SetActive(false);
					PriceRewardsTrans.Find($"{i}/Items/{2}").gameObject.SetActive(false);
					PriceRewardsTrans.Find($"{i}/Items/{101}").gameObject.SetActive(false);
					PriceRewardsTrans.Find($"{i}/Items/{102}").gameObject.SetActive(false);
					PriceRewardsTrans.Find($"{i}/Items/{103}").gameObject.SetActive(false);
					//金币
					var goldItem = PriceRewardsTrans.Find($"{i}/Items/{1}");
					if (goldItem != null)
					{
						goldItem.gameObject.SetActive(true);
						goldItem.transform.Find("Text").GetComponent<Text>().text =
							$"x{(chargeData.gold > 10000 ? (chargeData.gold / 10000).ToString() + "万" : chargeData.gold.ToString())}";
					}
					
					foreach (var itemreward in rewardItems)
					{
						if (itemreward.Count == 2)
						{
							var itemid = itemreward[0];
							var itemnum = itemreward[1];
							var rewardItem = PriceRewardsTrans.Find($"{i}/Items/{itemid}");
							if (rewardItem != null)
							{	
								rewardItem.gameObject.SetActive(true);
								// Counts above 10000 use integer division, so 25000 shows as x2万,
								// while exactly 10000 stays x10000.
								rewardItem.transform.Find("Text").GetComponent<Text>().text =
									$"x{(itemnum > 10000 ? (itemnum / 10000).ToString() + "万" : itemnum.ToString())}";
							}
							
						}	
					}
					
					PriceRewardsTrans.Find($"{i}/BuyBtn/Text").GetComponent<Text>().text = string.Format("{0}元购买", (int)chargeData.price);
					
					//购买按钮
					if (hasbuy)
					{
						PriceRewardsTrans.Find($"{i}/BuyBtn").gameObject.SetActive(!hasbuy);
						PriceRewardsTrans.Find($"{i}/HasBuy").gameObject.SetActive(hasbuy);
						PriceRewardsTrans.Find($"{i}/LockState").gameObject.SetActive(false);
					}
					else
					{
						if (i == maxBuyIndex + 1)
						{
							PriceRewardsTrans.Find($"{i}/BuyBtn").gameObject.SetActive(!hasbuy);
							PriceRewardsTrans.Find($"{i}/HasBuy").gameObject.SetActive(hasbuy);
							PriceRewardsTrans.Find($"{i}/LockState").gameObject.SetActive(false);
							
						}
						else
						{
							PriceRewardsTrans.Find($"{i}/BuyBtn").gameObject.SetActive(false);
							PriceRewardsTrans.Find($"{i}/HasBuy").gameObject.SetActive(false);
							PriceRewardsTrans.Find($"{i}/LockState").gameObject.SetActive(true);
							PriceRewardsTrans.Find($"{i}/LockState/Text").GetComponent<Text>().text = (string.Format("购买{0}次后开放", i - 1));
						}
					}
					
					// The slot is redrawn on every reply and tier switch, so old handlers are
					// removed first; otherwise one click would open the pay window several times.
					PriceRewardsTrans.Find($"{i}/BuyBtn").GetComponent<Button>().onClick.RemoveAllListeners();
					PriceRewardsTrans.Find($"{i}/BuyBtn").GetComponent<Button>().onClick.AddListener(()=>
					{
						// 去窗口游戏充值
						UIManager.Inst.ShowWindow(WinEnum.Win_Pay, true, UILayer.Top);
						UIMessageData messageData = new UIMessageData(WinMsg.ShowPayInfo, chargeData);
						UIManager.Inst.SendMessage(WinEnum.Win_Pay, messageData);
					});
				}
			}
		}
		

		public override void Open()
		{
			base.Open();
			
			priceType = 0;
			
			SessionComponent.Instance.Session.Send(new Actor_GetUserChargeDetails());
			// If Toggle1 is already on, this raises no event; if it was off, its handler sees
			// priceType already 0. Either way the redraw comes from the server reply.
			this.MenuTrans.Find("Toggle1").GetComponent<Toggle>().isOn = true;
		}
	}
	
}
