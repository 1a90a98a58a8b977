/*
 * Daily and weekly task window. Opening it sends Actor_GetUserTask, and the reply is kept in
 * taskData and drawn by SetTaskData, which fills the task list, the liveness bar and the five
 * daily and two weekly reward boxes. Claiming one task or one box patches taskData locally and
 * redraws, while the one-key claim asks the server for the whole list again. Failed replies only
 * show their Message as a tip. SetTaskData and the list callback also raise red-point flags
 * through CustomDataListenerServer.
 */
using BDFramework.DataListener;
using BDFramework.Mgr;
using BDFramework.ScreenView;
using BDFramework.UFlux;
using BDFramework.UI;
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;

namespace ETHotfix
{
	[UIAttribute(WinEnum.Win_Task, "Windows/UFlux/Task/Window_Task")]
	public partial class Window_Task : AWindow
	{
		/// <summary>
		/// The last task reply. The claim handlers edit it in place, and SetTaskData does nothing
		/// while it is null.
		/// </summary>
		private Actor_GetUserTask taskData;

		/// <summary>
		/// Set once the list view has been initialised with the task count; later redraws only
		/// refresh the items already shown.
		/// </summary>
		private bool IsInitView;

		/// <summary>
		/// 按钮-BtnClose
		/// </summary>
		[TransformPath("BtnClose")] private UnityEngine.UI.Button CloseBtn;

		/// <summary>
		/// 按钮-BtnOnKeyGet
		/// </summary>
		[TransformPath("BtnOnKeyGet")] private UnityEngine.UI.Button OnKeyGetBtn;

		/// <summary>
		/// 每日任务
		/// </summary>
		[TransformPath("ScrollView")] private LoopListView2 LoopListView2;

		/// <summary>
		/// 每日任务活跃
		/// </summary>
		[TransformPath("Up/Day/DayLiveness")] private Text TodayLiveness;

		/// <summary>
		/// 每日任务进度条
		/// </summary>
		[TransformPath("Up/Day/LivenessScrollbar/Handle")] private UnityEngine.UI.Image LivenessBar;

		/// <summary>
		/// 每日任务宝箱
		/// </summary>
		[TransformPath("Up/Day/Boxs")] private Transform DayBoxsTrans;

		/// <summary>
		/// 每周任务活跃
		/// </summary>
		[TransformPath("Up/Week/WeekLiveness")] private UnityEngine.UI.Text WeekLiveness;

		/// <summary>
		/// 每周任务宝箱
		/// </summary>
		[TransformPath("Up/Week/Reward")] private Transform WeekBoxsTrans;

		public Window_Task(string path) : base(path)
		{
		}

		public override void Init()
		{
			base.Init();

			DataListenerComponent.Instance.ProtoDataListenerServer.AddListener<Actor_GetUserTask>(Msg.Task, (p) =>
			{
				// A full reply replaces taskData outright before the redraw.
				this.taskData = p;
				SetTaskData();
			});

			DataListenerComponent.Instance.ProtoDataListenerServer.AddListener<Actor_FinishTask>(Msg.FinishTask, (p) =>
			{
				// On success the claim is applied locally. Its liveness is added to both the daily
				// and weekly totals and the task is marked IsGet; for example, 40 daily plus a
				// 10-point task gives 50, enough to light a box whose threshold is 50.
				if (p.Error == 0)
				{
					ItemGetComponent.Instance.ShowItemGet((int)p.Gold, 0, p.Liveness, p.ItemRewards, false);
					this.taskData.TodayLiveness += p.Liveness;
					this.taskData.WeekLiveness += p.Liveness;
					foreach (var userTask in this.taskData.UserTasks)
					{
						if (userTask.TaskId == p.TaskId)
						{
							userTask.IsGet = true;
						}
					}
					SetTaskData();
					return;
				}
				FlyingComponent.Instance.ShowTips(p.Message);
			});

			DataListenerComponent.Instance.ProtoDataListenerServer.AddListener<Actor_OnkeyGetTaskReward>(Msg.OnekeyGetTaskReward, (p) =>
			{
				// Unlike single claims, this result is not patched in. A fresh Actor_GetUserTask
				// is sent, and its reply redraws everything.
				if (p.Error == 0)
				{
					ItemGetComponent.Instance.ShowItemGet((int)p.Gold, 0, p.Liveness, p.ItemRewards, false);
					var request = new Actor_GetUserTask();
					SessionComponent.Instance.Session.Send(request);
					return;
				}
				FlyingComponent.Instance.ShowTips(p.Message);
			});

			DataListenerComponent.Instance.ProtoDataListenerServer.AddListener<Actor_GetLivenessReward>(Msg.GetLivenessReward, (p) =>
			{
				if (p.Error == 0)
				{
					ItemGetComponent.Instance.ShowItemGet((int)p.Gold, 0, 0, p.ItemRewards, false);
					if (!p.IsWeek)
					{
						// Index is 1-based as sent by the box buttons, so box 1 maps to slot 0 of
						// the state arrays.
						this.taskData.DayBoxGetStates[p.Index - 1] = true;
					}
					else
					{
						this.taskData.WeekBoxGetStates[p.Index - 1] = true;
					}
					SetTaskData();
					return;
				}
				FlyingComponent.Instance.ShowTips(p.Message);
			});

			//每日任务宝箱
			for (int i = 1; i <= 5; i++)
			{
				// Copies the loop counter, because a C# for loop has one shared variable. Without
				// the copy, every daily box would send Index 6.
				int index = i;
				DayBoxsTrans.Find(i.ToString() + "/LockedBox").GetComponent<Button>().onClick.AddListener(() =>
				{
					var request = new Actor_GetLivenessReward();
					request.Index = index;
					request.IsWeek = false;
					SessionComponent.Instance.Session.Send(request);
				});
			}

			//每周任务宝箱
			for (int i = 1; i <= 2; i++)
			{
				// The same copy for the weekly boxes; without it, both would send Index 3.
				int index = i;
				WeekBoxsTrans.Find(i.ToString() + "/BtnBaoxiang").GetComponent<Button>().onClick.AddListener(() =>
				{
					var request = new Actor_GetLivenessReward();
					request.Index = index;
					request.IsWeek = true;
					SessionComponent.Instance.Session.Send(request);
				});
			}

			this.CloseBtn.onClick.AddListener(() =>
			{
				this.Close();
			});

			this.OnKeyGetBtn.onClick.AddListener(() =>
			{
				var request = new Actor_OnkeyGetTaskReward();
				SessionComponent.Instance.Session.Send(request);
			});
		}

		public override void Open()
		{
			base.Open();

			SessionComponent.Instance.Session.Send(new Actor_GetUserTask());
		}

		public void SetTaskData()
		{
			// Guards redraws that come before any task reply has arrived.
			if (this.taskData == null)
			{
				return;
			}

			// task_0 is set on every redraw, while task_1 is set only when a box or task can be
			// claimed. This code only ever sets them to true.
			DataListenerComponent.Instance.CustomDataListenerServer.AddData(Msg.RedPoint);
			DataListenerComponent.Instance.CustomDataListenerServer.SetData(Msg.RedPoint, "task_0", true);

			if (!this.IsInitView)
			{
				this.IsInitView = true;
				// The item count is fixed when the list is first initialised; later calls redraw
				// the visible items from the current taskData.
				this.LoopListView2.InitListView(this.taskData.UserTasks.Count, OnGetItemByIndex, null);
			}
			else
			{
				this.LoopListView2.RefreshAllShownItem();
			}

			this.TodayLiveness.text = this.taskData.TodayLiveness.ToString();
			// The fill is daily liveness divided by 150, so for example 75 gives 0.5.
			this.LivenessBar.fillAmount = this.taskData.TodayLiveness / 150f;
			for (int i = 1; i <= 5; i++)
			{
				bool hasGet = this.taskData.DayBoxGetStates[i - 1];
				// A box glows only when its threshold is reached and it has not been claimed. For
				// example, liveness 60 against a threshold of 50 with a false state shows Light
				// and LockedBox.
				bool canGet = this.taskData.TodayLiveness >= this.taskData.DayBoxLivenessValue[i - 1];
				DayBoxsTrans.Find(i.ToString() + "/Liveness").GetComponent<Text>().text = this.taskData.DayBoxLivenessValue[i - 1].ToString();
				DayBoxsTrans.Find(i.ToString() + "/Light").gameObject.SetActive(!hasGet && canGet);
				DayBoxsTrans.Find(i.ToString() + "/LockedBox").gameObject.SetActive(!hasGet);
				DayBoxsTrans.Find(i.ToString() + "/OpenedBox").gameObject.SetActive(hasGet);
				if (!hasGet && canGet)
				{
					DataListenerComponent.Instance.CustomDataListenerServer.AddData(Msg.RedPoint);
					DataListenerComponent.Instance.CustomDataListenerServer.SetData(Msg.RedPoint, "task_1", true);
				}
			}

			this.WeekLiveness.text = this.taskData.WeekLiveness.ToString();
			// Weekly boxes show only their threshold and a claimed marker; no glow or red point is
			// computed for them.
			for (int i = 1; i <= 2; i++)
			{
				WeekBoxsTrans.Find(i.ToString() + "/Text").GetComponent<Text>().text = this.taskData.WeekBoxLivenessValue[i - 1].ToString();
				WeekBoxsTrans.Find(i.ToString() + "/IsGet").gameObject.SetActive(this.taskData.WeekBoxGetStates[i - 1]);
			}
		}

		/// <summary>
		/// List callback that builds the row for index; indexes outside the task list yield null.
		/// </summary>
		private LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
		{
			if (index < 0 || index >= this.taskData.UserTasks.Count)
			{
				return null;
			}

			var task = this.taskData.UserTasks[index];
			var item = listView.NewListViewItem("ItemPrefab");
			var itemTrans = item.transform;
			itemTrans.Find("Title").GetComponent<Text>().text = task.TaskName;
			itemTrans.Find("Description").GetComponent<Text>().text = task.TaskDescription;
			if (!task.IsGet)
			{
				itemTrans.Find("Count").GetComponent<Text>().text = task.CurrentValue.ToString() + " / " + task.FocusValue.ToString();
				itemTrans.Find("HasFinished").gameObject.SetActive(false);
				// An unclaimed task with CurrentValue at or above FocusValue, such as 3 / 3, gets
				// the claim button and raises task_1.
				if (task.CurrentValue >= task.FocusValue)
				{
					//可以领取
					itemTrans.Find("BtnGotoFinish").gameObject.SetActive(false);
					itemTrans.Find("BtnGet").gameObject.SetActive(true);
					DataListenerComponent.Instance.CustomDataListenerServer.AddData(Msg.RedPoint);
					DataListenerComponent.Instance.CustomDataListenerServer.SetData(Msg.RedPoint, "task_1", true);
				}
				else
				{
					itemTrans.Find("BtnGotoFinish").gameObject.SetActive(true);
					itemTrans.Find("BtnGet").gameObject.SetActive(false);
				}
			}
			else
			{
				itemTrans.Find("BtnGotoFinish").gameObject.SetActive(false);
				itemTrans.Find("BtnGet").gameObject.SetActive(false);
				itemTrans.Find("HasFinished").gameObject.SetActive(true);
				itemTrans.Find("Count").GetComponent<Text>().text = "";
			}

			itemTrans.Find("1/Image/Text").GetComponent<Text>().text = task.GoldReward.ToString();
			itemTrans.Find("2/Image/Text").GetComponent<Text>().text = task.LivenessReward.ToString();

			// Items from NewListViewItem may be reused, so old handlers are cleared first.
			// Otherwise one click could also claim the task an item showed before.
			itemTrans.Find("BtnGet").GetComponent<Button>().onClick.RemoveAllListeners();
			itemTrans.Find("BtnGet").GetComponent<Button>().onClick.AddListener(() =>
			{
				var request = new Actor_FinishTask();
				request.TaskId = task.TaskId;
				SessionComponent.Instance.Session.Send(request);
			});

			int taskId = task.TaskId;
			itemTrans.Find("BtnGotoFinish").GetComponent<Button>().onClick.RemoveAllListeners();
			itemTrans.Find("BtnGotoFinish").GetComponent<Button>().onClick.AddListener(() =>
			{
				// Closes first, then routes by task id: 8 opens Win_FuLi with the message value
				// "2", and 9 opens the shop. Any other id sets PlayerTotalCount and MaxCount to 1,
				// selects map 2 and navigates to the map screen.
				this.Close();
				if (taskId == 8)
				{
					ETModel.SoundComponent.Instance.PlayClip("Prefabs/Audio/click", 0.6f);
					UIManager.Inst.ShowWindow(WinEnum.Win_FuLi);
					var messageData = new UIMessageData(WinMsg.ShowFuLi, "2");
					UIManager.Inst.SendMessage(WinEnum.Win_FuLi, messageData);
					return;
				}

				if (taskId == 9)
				{
					ETModel.SoundComponent.Instance.PlayClip("Prefabs/Audio/click", 0.6f);
					UIManager.Inst.ShowWindow(WinEnum.Win_Shop);
					return;
				}

				UserComponent.Instance.PlayerTotalCount = 1;
				SessionComponent.Instance.Session.Send(new Actor_StartMapRefresh
				{
					MapType = 2,
					MaxCount = 1
				});
				MapHelper.CurrentMapId = 2;
				ScreenViewManager.Inst.MainLayer.BeginNavTo(global::Game.ScreenViewEnum.Map);
			});

			return item;
		}
	}
}
