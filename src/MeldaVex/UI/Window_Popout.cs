/*
 * A shared dialog with two panels. The Popout panel asks a question with Yes (ONButton) and No
 * (OFFButton). The Message panel shows a notice with a single confirm button. Each UI message
 * handler picks the panel, rebinds the buttons for its request and fills in the text, so those
 * bindings last until the next message or reopening. Open centres the notice text again and resets
 * No to a plain close, undoing changes some handlers make. Most Yes handlers act and then close;
 * the custom question handler leaves closing to the caller's action.
 */
using BDFramework.UFlux;
using BDFramework;
using BDFramework.UFlux.Reducer;
using ETHotfix;
using UnityEngine;
using BDFramework.UI;
using Game;
using BDFramework.Mgr;
using UnityEngine.UI;
using LitJson;
using System;
using BDFramework.ScreenView;

namespace MeldaVex.UI
{
	/// <summary>
	/// Payload for the custom question handler. Info is the question text. YesAction runs on Yes
	/// without closing the window. NoAction runs on No before the window closes. Either action may
	/// be null.
	/// </summary>
	public class CustomQuestionMsg
	{
		public string Info;
		public Action YesAction;
		public Action NoAction;
	}
	[UIAttribute((int)WinEnum.Win_Popout, @"Windows/UFlux/Popout/Window_Popout")]
	public class Window_Popout : AWindow
	{
		//--------- UI property ---------//
		[TransformPath("Popout")]
		private Transform QuestionTrans;
		
		[TransformPath("Message")]
		private Transform MessageTrans;

		/// <summary>
		/// ONButton, OFFButton and MessageText belong to the Popout question panel; the Message
		/// panel's text and button are looked up by path in each handler.
		/// </summary>
		[TransformPath("Popout/OFF/OFFButton")]
		private Button OFFButton;
		
		[TransformPath("Popout/ON/ONButton")]
		private Button ONButton;

		[TransformPath("Popout/Message/MessageText")]
		private Text MessageText;
		//--------- UI property ---------//

		public Window_Popout(string path) : base(path)
		{
		}

		public Window_Popout(UnityEngine.Transform transform) : base(transform)
		{
		}

		public override void Init()
		{
			base.Init();
			
			// This default close handler is replaced in any handler that rebinds OFFButton, and
			// Open puts it back, so a handler that does not rebind it gets a plain close.
			OFFButton.onClick.AddListener(()=>
			{
				Close();
			});
		}
		
		public override void Open()
		{
			base.Open();
			// This is the Message panel's text, not the MessageText field; CustomMessage switches
			// it to left alignment, so Open puts it back.
			MessageTrans.Find("Message/MessageText").GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
			// Resets No to a plain close, because some handlers rebind it.
			OFFButton.onClick.RemoveAllListeners();
			OFFButton.onClick.AddListener(()=>
			{
				Close();
			});
		}
		
		/// <summary>
		/// boss help
		/// </summary>
		/// <param name="msg"></param>
		[UIMessageAttribute(23)]
		void GameBossHelpMessage(UIMessageData msg)
		{
			QuestionTrans.gameObject.SetActive(true);
			MessageTrans.gameObject.SetActive(false);
			
			if (msg == null)
			{
				Close();
				return;
			}

			var bossIdStr = msg.GetData<string>();
			if(bossIdStr == null)
			{
				Close();
				return;
			}

			// int.Parse throws for a non-numeric string, so the sender must pass the boss id as
			// digits.
			int bossid = int.Parse(bossIdStr);
			ONButton.onClick.RemoveAllListeners();
			ONButton.onClick.AddListener(()=>
			{

				SessionComponent.Instance.Session.Send(new Actor_GameBossHelp()
				{
					BossHelpId = bossid
				});
				
				Close();
			});
			var cannonMultipleInfo = MapHelper.GetEquipedCannonMultipleInfo();
			if (cannonMultipleInfo != null)
			{
				int consumeGoldNum = 0;
				string bossname = "";
				// Base cost is 20, 100 or 300 gold for boss ids 1 to 3, times the equipped cannon
				// level. Example: boss 2 at level 5 asks for 500 gold. Any other id shows 0 and an
				// empty name.
				if (bossid == 1)
				{
					consumeGoldNum = 20;
					bossname = "深渊无面";
				}
				if (bossid == 2)
				{
					consumeGoldNum = 100;
					bossname = "太空漩涡";
				}
				if (bossid == 3)
				{
					consumeGoldNum = 300;
					bossname = "机械恐惧";
				}
				
				MessageText.text = "是否消耗<color=#C92E14>"+(consumeGoldNum * cannonMultipleInfo.Level)+"金币</color>召唤<color=#C92E14>"+bossname+"</color>前来相助\n可随机获得消耗金币80%~120%的奖励";
			}
			
		}

		[UIMessageAttribute(6)]
		void ExchangeMessage(UIMessageData msg)
		{
			// Like the other question handlers, it switches panels before checking its input, so
			// an early Close still leaves the panels set.
			QuestionTrans.gameObject.SetActive(true);
			MessageTrans.gameObject.SetActive(false);
			
			if (msg == null)
			{
				Close();
				return;
			}

			var exchangeInfo = msg.GetData<ExchangeInfo>();
			if(exchangeInfo == null)
			{
				Close();
				return;
			}
			
			
			ONButton.onClick.RemoveAllListeners();
			ONButton.onClick.AddListener(()=>
			{
				// Yes does not exchange here; it forwards the exchange id as a string to the
				// Win_Exchange window.
				UIMessageData message = new UIMessageData(WinMsg.ExchangeFirstRedPacket, exchangeInfo.ExchangeId.ToString());
				UIManager.Inst.SendMessage(WinEnum.Win_Exchange, message);
				Close();
			});


			var userRedDiamond = exchangeInfo.Num.ToString();
			// Dividing by 10000f keeps the fraction, so 25000 shows as 2.5万; exactly 10000 is
			// shown unchanged.
			if (exchangeInfo.Num > 10000)
			{
				userRedDiamond = $"{exchangeInfo.Num/10000f}万";
			}
			
			MessageText.text = $"是否消费<color=#C92E14>{userRedDiamond}钻石</color>兑换<color=#C92E14>{exchangeInfo.ExchangeName}</color>到<color=#C92E14>微信账户</color>？";
		}
		
		/// <summary>
		/// 自定义询问窗口
		/// </summary>
		/// <param name="msg"></param>
		[UIMessageAttribute(38)]
		void CustomQuestionMessage(UIMessageData msg)
		{
			QuestionTrans.gameObject.SetActive(true);
			MessageTrans.gameObject.SetActive(false);
			
			if (msg == null)
			{
				Close();
				return;
			}

			var customInfo = msg.GetData<CustomQuestionMsg>();
			if(customInfo == null)
			{
				Close();
				return;
			}
			
			// Yes only runs YesAction; the window stays open unless that action closes it.
			ONButton.onClick.RemoveAllListeners();
			ONButton.onClick.AddListener(()=>
			{
				customInfo.YesAction?.Invoke();
			});
			
			OFFButton.onClick.RemoveAllListeners();
			OFFButton.onClick.AddListener(()=>
			{
				customInfo.NoAction?.Invoke();
				Close();
			});

			MessageText.text = $"{customInfo.Info}";
		}
		
		/// <summary>
		/// 道具消息
		/// </summary>
		/// <param name="msg"></param>
		[UIMessageAttribute(10)]
		void ItemInfoMessage(UIMessageData msg)
		{
			if (msg == null)
			{
				Close();
				return;
			}
			
			var itemid = msg.GetData<string>();
			if (string.IsNullOrEmpty(itemid))
			{
				Close();
			}
			
			QuestionTrans.gameObject.SetActive(false);
			MessageTrans.gameObject.SetActive(true);
			
			// The Message panel has its own confirm button, found by path, which here just closes.
			MessageTrans.Find("ON/ONButton").GetComponent<Button>().onClick.RemoveAllListeners();
			MessageTrans.Find("ON/ONButton").GetComponent<Button>().onClick.AddListener(()=>
			{
				Close();
			});
			
			string message = "";
			int itemiInt = 0;
			// A non-numeric id leaves 0, which falls through to the default text.
			int.TryParse(itemid, out itemiInt);
			switch (itemiInt)
			{
				//狂暴卡
				case ItemIdType.FrenzyCard:
					message = $"狂暴卡\n使用后极大得提升攻击速度，快速击杀怪物\n<color=#C92E14>击杀BOSS</color>和<color=#C92E14>参与游戏活动</color>可获得";
					break;
				case ItemIdType.FreezeCard:
					message = $"冰冻卡\n使用后延缓某些怪物逃跑的时间\n<color=#C92E14>击杀BOSS</color>和<color=#C92E14>参与游戏活动</color>可获得";
					break;					
				//齐射卡
				case 103:
					message = $"齐射卡\n持续时间内多炮齐发射！\n<color=#C92E14>击杀BOSS</color>和<color=#C92E14>参与游戏活动</color>可获得";
					break;
				//圣剑
				case 3:
					message = $"圣剑\n使用后会获得大量的金币(随机)\n<color=#C92E14>击杀BOSS</color>可获得";
					break;
				
				default:
					message = $"缺少配置，请修改Window_Popout.cs";
					break;
			}
			
			MessageTrans.Find("Message/MessageText").GetComponent<Text>().text = $"{message}";
		}
		
		/// <summary>
		/// 存钱罐消息
		/// </summary>
		/// <param name="msg"></param>
		[UIMessageAttribute(12)]
		void CunQianBoxMessage(UIMessageData msg)
		{
			QuestionTrans.gameObject.SetActive(true);
			MessageTrans.gameObject.SetActive(false);
			
			if (msg == null)
			{
				Close();
				return;
			}

			var userCunQianInfo = msg.GetData<Actor_GetUserCunQianBoxInfo>();
			if(userCunQianInfo == null)
			{
				Close();
				return;
			}
			
			// Both the Yes handler and the text below use this charge entry for the box's GoodId.
			var goodinfo = ChargeComponent.Instance.GetChargeByGoodId(userCunQianInfo.GoodId);
			
			ONButton.onClick.RemoveAllListeners();
			ONButton.onClick.AddListener(()=>
			{
				UIManager.Inst.ShowWindow(WinEnum.Win_Pay, true, UILayer.Top);
				UIMessageData messageData = new UIMessageData(WinMsg.ShowPayInfo, goodinfo);
				UIManager.Inst.SendMessage(WinEnum.Win_Pay, messageData);
				
				Close();
			});

			if (userCunQianInfo.Gold >= userCunQianInfo.LimitGold)
			{
				MessageText.text = $"存钱罐已满，\n是否花费<color=#C92E14>{goodinfo.price}元</color>砸开存钱罐\n领取<color=#C92E14>{userCunQianInfo.LimitGold}</color>金币？";
			}
			else
			{
				// The offered gold is the larger of the stored gold and ten thousand per unit of
				// price. Example: price 6 with 30000 stored shows 60000.
				double RewardGold = userCunQianInfo.Gold > goodinfo.price * 10000 ? userCunQianInfo.Gold : goodinfo.price * 10000;
				MessageText.text = $"存钱罐还未存满，\n是否花费<color=#C92E14>{goodinfo.price}元</color>砸开存钱罐\n领取<color=#C92E14>{RewardGold}</color>金币？";
			}

		}
		
		/// <summary>
		/// 离线提醒
		/// </summary>
		/// <param name="msg"></param>
		[UIMessageAttribute(14)]
		void OffLineMessage(UIMessageData msg)
		{
			Debug.Log("收到掉线提示信息");
			QuestionTrans.gameObject.SetActive(false);
			MessageTrans.gameObject.SetActive(true);
			
			string message = $"<color=#C92E14>与服务器断开链接, 请重新登陆</color>";
			MessageTrans.Find("ON/ONButton").GetComponent<Button>().onClick.RemoveAllListeners();
			// Confirm closes the dialog, clears LoginHelper.IsInLogin and navigates the main layer
			// to the login screen.
			MessageTrans.Find("ON/ONButton").GetComponent<Button>().onClick.AddListener(async ()=>
			{
				Close();

				LoginHelper.IsInLogin = false;
				ScreenViewManager.Inst.MainLayer.BeginNavTo(ScreenViewEnum.Login);
			});
			
			MessageTrans.Find("Message/MessageText").GetComponent<Text>().text = $"{message}";
			// Marks the user as dropped as soon as the notice is shown, before the player presses
			// anything.
			UserComponent.Instance.IsDropOnline = true;
		}
		
		/// <summary>
		/// 自定义消息
		/// </summary>
		/// <param name="msg"></param>
		[UIMessageAttribute(20)]
		void CustomMessage(UIMessageData msg)
		{
			QuestionTrans.gameObject.SetActive(false);
			MessageTrans.gameObject.SetActive(true);
			
			if (msg == null)
			{
				Close();
				return;
			}

			var str = msg.GetData<string>();
			MessageTrans.Find("Message/MessageText").GetComponent<Text>().text = $"{str}";
			// Left alignment suits multi-line text such as the rules sent by Window_LeiChong; Open
			// resets it to centred.
			MessageTrans.Find("Message/MessageText").GetComponent<Text>().alignment = TextAnchor.MiddleLeft;
			MessageTrans.Find("ON/ONButton").GetComponent<Button>().onClick.RemoveAllListeners();
			MessageTrans.Find("ON/ONButton").GetComponent<Button>().onClick.AddListener(()=>
			{
				Close();
			});
		}
		
		/// <summary>
		/// 金币兑换窗口
		/// </summary>
		/// <param name="msg"></param>
		[UIMessageAttribute(29)]
		void OnQuickExchangeGold(UIMessageData msg)
		{
			QuestionTrans.gameObject.SetActive(true);
			MessageTrans.gameObject.SetActive(false);

			
			var exchangeid = msg.GetData<string>();
			if (string.IsNullOrEmpty(exchangeid))
			{
				Close();
				return;
			}
			
			// int.Parse requires a numeric id; the parsed value is captured for the request sent
			// on Yes.
			int exchangeidInt = int.Parse(exchangeid);
			
			var exchangeInfo = ExchangeComponent.Instance.GetExchangeInfoById(exchangeidInt);
			if(exchangeInfo == null)
			{
				Close();
				return;
			}
			
			ONButton.onClick.RemoveAllListeners();
			ONButton.onClick.AddListener(()=>
			{
				// Yes requests exactly one unit of this exchange from the server.
				Actor_ExchangeItem actor = new Actor_ExchangeItem();
				actor.ExchangeId = exchangeidInt;
				actor.ExchangeNum = 1;
				SessionComponent.Instance.Session.Send(actor);
				
				Close();
			});

			MessageText.text = $"<size=40>你当前拥有<color=purple>{UserComponent.Instance.User.RedDiamond}</color>红钻\n是否使用<color=purple>{exchangeInfo.Num}</color>红钻\n兑换<color=purple>{exchangeInfo.ItemInfo.Num}</color>金币继续游戏？</size>";
			
			// No here opens the discount store instead of only closing.
			OFFButton.onClick.RemoveAllListeners();
			OFFButton.onClick.AddListener(()=>
			{
				UIManager.Inst.ShowWindow(WinEnum.Win_DiscountStore, true, UILayer.Center);
				Close();
			});
		}
		
		/// <summary>
		/// 限时礼包关闭窗口
		/// </summary>
		/// <param name="msg"></param>
		[UIMessageAttribute(31)]
		void OnCloseDayLimitGift(UIMessageData msg)
		{
			QuestionTrans.gameObject.SetActive(true);
			MessageTrans.gameObject.SetActive(false);
			
			ONButton.onClick.RemoveAllListeners();
			ONButton.onClick.AddListener(()=>
			{
				// Yes closes the day-limit gift window along with this dialog; No only closes this
				// dialog.
				UIManager.Inst.CloseWindow(WinEnum.Win_DayLimitGift, true);
				Close();
			});

			MessageText.text = $"该礼包为限时出现礼包，关闭后无法再次返回\n确认关闭限时礼包界面吗？";
			
			OFFButton.onClick.RemoveAllListeners();
			OFFButton.onClick.AddListener(()=>
			{
				Close();
			});
		}
		
		/// <summary>
		/// 富翁类游戏关闭
		/// </summary>
		/// <param name="msg"></param>
		[UIMessageAttribute(32)]
		void OnCloseRichGame(UIMessageData msg)
		{
			QuestionTrans.gameObject.SetActive(true);
			MessageTrans.gameObject.SetActive(false);
			
			ONButton.onClick.RemoveAllListeners();
			ONButton.onClick.AddListener(()=>
			{
				// Same pattern as the day-limit gift dialog, except Yes also closes the
				// Win_RichGame window.
				UIManager.Inst.CloseWindow(WinEnum.Win_RichGame, true);
				Close();
			});

			MessageText.text = $"当前游戏尚未结算，退出后数据将被清空\n确认退出吗？";
			
			OFFButton.onClick.RemoveAllListeners();
			OFFButton.onClick.AddListener(()=>
			{
				Close();
			});
		}
	}
}
