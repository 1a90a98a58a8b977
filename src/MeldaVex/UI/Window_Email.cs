/*
 * Shows the player's mail list with a detail panel for one mail, and sends requests to claim or
 * remove mail. Init registers two data listeners on ProtoDataListenerServer and wires the buttons.
 * Each Emails payload replaces userEmails, sets up both loop lists the first time and refreshes
 * them afterwards, then sets the mail red point. Clicking a row fills the detail panel through
 * ReflushDetail, which rebuilds the shared _itemInfos list that OnGetDetailItemByIndex reads. An
 * EmailsReward payload reports the claim result and hides the detail panel. Open asks the server
 * for mail each time the window is shown.
 */
using BDFramework.DataListener;
using BDFramework.ResourceMgr;
using BDFramework.UFlux;
using BDFramework.UI;
using cfg.common;
using ETHotfix;
using Google.Protobuf.Collections;
using SuperScrollView;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace MeldaVex.UI
{
    [UIAttribute((int)WinEnum.Win_Email, @"Windows/UFlux/Email/Window_Email")]
    public class Window_Email : AWindow
    {
        [TransformPath("ScrollView")]
        public LoopListView2 loopListView2;
        [TransformPath("BtnClose")]
        public Button BtnClose;
        [TransformPath("MailDetails")]
        public Transform MailDetailsTrans;
        [TransformPath("MailDetails/Description")]
        public Text Details_Description;
        [TransformPath("MailDetails/BtnGet")]
        public Button BtnDetailsGet;
        [TransformPath("MailDetails/BtnClose")]
        public Button BtnDetaisClose;
        [TransformPath("MailDetails/ScrollViewItems")]
        public LoopListView2 DetailsLoopListView2;
        [TransformPath("BtnOnKeyGet")]
        public Button BtnOnKeyGet;
        [TransformPath("BtnOnKeyRemove")]
        public Button BtnOnKeyRemove;

        /// <summary>
        /// Set true once both loop lists have had InitListView called, so later payloads only
        /// resize and redraw.
        /// </summary>
        private bool _isLoopListViewInit = false;
        /// <summary>
        /// The whole list from the latest Emails payload, replaced on each payload rather than
        /// merged; row indices in OnGetItemByIndex refer to it.
        /// </summary>
        private RepeatedField<ProtoUserMail> userEmails;
        /// <summary>
        /// Attachment rows of the mail now open in the detail panel, rebuilt by ReflushDetail on
        /// every row click.
        /// </summary>
        private RepeatedField<ItemInfo> _itemInfos;

        public Window_Email(string path) : base(path)
        {
        }

        public Window_Email(Transform transform) : base(transform)
        {
        }

        public override void Init()
        {
            base.Init();
            // Both lists start empty so count checks work before any data arrives; the detail list
            // is first initialised with this empty list.
            userEmails = new RepeatedField<ProtoUserMail>();
            this._itemInfos = new RepeatedField<ItemInfo>();
            ETHotfix.DataListenerComponent.Instance.ProtoDataListenerServer.AddListener
                (Msg.Emails, (RepeatedField<ProtoUserMail> data) =>
                {
                    //设置用户的账户信息
                    BDebug.Log("收到邮件数据啦！");
                    // The payload replaces the list, so any row not in it is gone from the view
                    // after the refresh below.
                    userEmails = data;
                    // InitListView is called only once per list; every later payload goes through
                    // ReflushData, which changes the item count in place.
                    if (!_isLoopListViewInit)
                    {
                        loopListView2.InitListView(userEmails.count, OnGetItemByIndex);
                        DetailsLoopListView2.InitListView(_itemInfos.count, OnGetDetailItemByIndex);
                        _isLoopListViewInit = true;
                    }
                    else
                    {
                        ReflushData();
                    }
                    // Counts mails that carry gold, red diamond or reward items and are either
                    // unclaimed or unread. Mails without attachments never count, even when
                    // unread. For example, one unread text-only mail plus one claimed and read
                    // mail with gold gives 0.
                    int unReadCount = 0;
                    foreach (var u in userEmails)
                    {
                        if(u.Gold > 0 || u.RedDiamond > 0 || u.ItemRewards.Count > 0)
                        {
                            if (!u.IsGet || !u.IsRead)
                            {
                                unReadCount++;
                            }
                        }
                    }
                    // A count above zero shows a tip with the number and sets the mail_1 red point
                    // flag; otherwise the mail_0 flag is set.
                    if (unReadCount > 0)
                    {
                        ETHotfix.FlyingComponent.Instance.ShowTips("你有"+ unReadCount .ToString()+ "封未读邮件");
                        // The red point key is added before it is set, so each write has a key to land on.
                        DataListenerComponent.Instance.CustomDataListenerServer.AddData(Msg.RedPoint);
                        DataListenerComponent.Instance.CustomDataListenerServer.SetData(Msg.RedPoint, "mail_1", true);
                      }
                    else
                    {
                        DataListenerComponent.Instance.CustomDataListenerServer.AddData(Msg.RedPoint);
                        DataListenerComponent.Instance.CustomDataListenerServer.SetData(Msg.RedPoint, "mail_0", true);
                    }
                }, -1, -1, false);
            ETHotfix.DataListenerComponent.Instance.ProtoDataListenerServer.AddListener
               (Msg.EmailsReward, (Actor_GetUserMailReward data) =>
               {
                   // Shows the reward or the error message before the panel is hidden, whatever
                   // the result.
                   GetRewardResult(data);
                   //刷新对应的邮件数据
                   MailDetailsTrans.gameObject.SetActive(false);
               }, -1, -1, false);

            // Both the detail panel and its get button start hidden; the panel is shown only from
            // a row click.
            MailDetailsTrans.gameObject.SetActive(false);
            BtnDetailsGet.gameObject.SetActive(false);
            BtnClose.onClick.AddListener(
               ()=> {
                   Close();
               });
            BtnOnKeyGet.onClick.AddListener(
                () => {
                    //全部领取
                    SessionComponent.Instance.Session.Send(new Actor_GetUserMailReward() { MailId = -1});
                });
            BtnOnKeyRemove.onClick.AddListener(
                () => {
                    //全部删除
                    SessionComponent.Instance.Session.Send(new Actor_RemoveUserMail() { MailId = -1 });
                }); ;
        }


        /// <summary>
        /// 创建元素
        /// </summary>
        /// <returns></returns>
        private LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
        {
            // Indices outside userEmails return null, which the loop list takes as the end of the
            // data.
            if (index < 0)
            {
                return null;
            }
            if (index >= userEmails.Count)
            {
                return null;
            }
            LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab");
            ProtoUserMail mail = userEmails[index];
            // The prefix uses one label for Type 0 and another for every other type, followed by
            // the title.
            item.transform.Find("TextName").GetComponent<Text>().text = "[" + (mail.Type == 0 ? "系统" : "玩家") + "]" + mail.Title;

            item.transform.Find("TextTime").GetComponent<Text>().text = mail.Time;
            item.transform.GetComponent<Button>().onClick.RemoveAllListeners();
            // The closure captures this row's mail, so clicking it opens the detail panel for that
            // mail even after the list has scrolled.
            item.transform.GetComponent<Button>().onClick.AddListener(
                () => {
                    BDebug.Log("Click the mail:" + mail.MailId);
                    // The title line is coloured and separated from the body by three line breaks.
                    Details_Description.text = ("<color=#ABF911>[" + (mail.Type == 0 ? "系统" : "玩家") + "]" + mail.Title + "</color>") + "\n\n\n" + mail.Description;
                    MailDetailsTrans.gameObject.SetActive(true);
                    DetailsLoopListView2.gameObject.SetActive(true);
                    ReflushDetail(mail);
                });//需要先清空监听事件再重新添加，否则会出现item累加效果
            //查看信息
            item.transform.Find("BtnSee").gameObject.SetActive(false);
            // BtnHasSee is first turned on and then set again by the attachment check below, so
            // the check decides what is finally shown.
            item.transform.Find("BtnHasSee").gameObject.SetActive(true);


            string stateText = "";
            // Whether this mail has attachments, counted as ReflushDetail does; the detail panel
            // is only filled on click, so a list refresh leaves an open panel on its own mail.
            if (mail.Gold > 0 || mail.RedDiamond > 0 || mail.ItemRewards.Count > 0)
            {
                // A claimed mail shows its state label in red; an unclaimed one is coloured green,
                // but its label object is active only when IsGet is true.
                stateText = mail.IsGet ? "已领取" : "可领取";
                item.transform.Find("BtnHasSee").gameObject.SetActive(mail.IsGet);
                item.transform.Find("BtnHasSee/Text").GetComponent<Text>().color = mail.IsGet ? new Color(1,0,0) : new Color(0, 1, 0);
            }
            else
            {
                // Mails without attachments always get the same state text and keep the label
                // hidden.
                stateText = "查看";
                item.transform.Find("BtnHasSee").gameObject.SetActive(false);
                item.transform.Find("BtnHasSee/Text").GetComponent<Text>().color = new Color(0, 1, 0);
            }
            item.transform.Find("BtnHasSee/Text").GetComponent<Text>().text = stateText;
            return item;
        }

        private void ReflushData()
        {
            // The second argument is passed as true and the shown rows are redrawn, so rows
            // already on screen pick up the new userEmails contents.
            loopListView2.SetListItemCount(userEmails.count, true);
            this.loopListView2.RefreshAllShownItem();
        }

        private void ReflushDetail(ProtoUserMail mail)
        {
            // Clearing the list first means the panel never mixes attachments from two mails.
            _itemInfos.Clear();
            // Gold and red diamond become item rows that use the ItemType ids. They are put first,
            // then the mail's own reward items in order. For example, Gold 500, no red diamond and
            // two reward items give three rows: gold first, then the two items.
            if (mail.Gold > 0)
            {
                ItemInfo info = new ItemInfo();
                info.ItemId = (int)ItemType.Gold;
                info.Num = mail.Gold;
                _itemInfos.Add(info);
            }
            if (mail.RedDiamond > 0)
            {
                ItemInfo info = new ItemInfo();
                info.ItemId = (int)ItemType.Diamond;
                info.Num = mail.RedDiamond;
                _itemInfos.Add(info);
            }
            foreach (ItemInfo i in mail.ItemRewards)
            {
                _itemInfos.Add( i);
            }
            // The detail list was set up with an empty list in the Emails handler, so it is
            // resized here to show this mail's rows.
            DetailsLoopListView2.SetListItemCount(_itemInfos.count, true);
            this.DetailsLoopListView2.RefreshAllShownItem();
            // Only a mail that has attachments and is not yet claimed turns the panel button into
            // a claim button; every other case falls through to the plain close button.
            if (_itemInfos.Count > 0)
            {
                if (!mail.IsGet)
                {
                    BtnDetaisClose.transform.Find("Text").GetComponent<Text>().text = "领取奖励";
                    BtnDetaisClose.onClick.RemoveAllListeners();
                    BtnDetaisClose.onClick.AddListener(
                     () => {
                         MailDetailsTrans.gameObject.SetActive(false);
                         DetailsLoopListView2.gameObject.SetActive(false);
                         // IsRead is set only on the local copy of the mail; the list rows and the
                         // unread count change only when a new Emails payload arrives.
                         mail.IsRead = true;
                         // Sends a claim for this mail only; the EmailsReward listener then shows
                         // the result.
                         SessionComponent.Instance.Session.Send(new Actor_GetUserMailReward() { MailId = mail.MailId });
                     });
                    // The early return keeps the plain close setup below from overwriting the
                    // claim listener.
                    return;
                }
            }
            BtnDetaisClose.transform.Find("Text").GetComponent<Text>().text = "我知道了";
            // Old listeners are removed first because the same button is reused for every mail
            // opened.
            BtnDetaisClose.onClick.RemoveAllListeners();
            BtnDetaisClose.onClick.AddListener(
             () => {
                 MailDetailsTrans.gameObject.SetActive(false);
                 DetailsLoopListView2.gameObject.SetActive(false);
                 mail.IsRead = true;
             });
        }

        /// <summary>
        /// 创建元素
        /// </summary>
        /// <returns></returns>
        private LoopListViewItem2 OnGetDetailItemByIndex(LoopListView2 listView, int index)
        {
            if (index < 0)
            {
                return null;
            }
            // Same bounds check as the mail list, against the attachment rows built by
            // ReflushDetail.
            if (index >= _itemInfos.Count)
            {
                return null;
            }
            ItemInfo info = _itemInfos[index];
            LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab");
            // Storing the row's data on the pooled item lets the async icon callback check that
            // the item still shows this row.
            item.UserObjectData = info;

            // The icon prefab is looked up by item id, except for gold, which has its own prefab
            // name.
            string name = info.ItemId.ToString();
            if (info.ItemId == (int)ItemType.Gold)
            {
                name = "j2";//金币图片不同所以特殊处理
            }

            // The icon loads asynchronously, so a late icon is dropped once the recycled item
            // shows another row.
            BResources.AsyncLoad<GameObject>("Prefabs/Items/" + name ,
                prefab => {
                    if (prefab != null && item.UserObjectData == info)
                    {
                        item.transform.Find("ItemIcon").GetComponent<Image>().sprite = prefab.GetComponent<SpriteRenderer>().sprite;
                    }
                });
            // The amount is set right away; only the icon waits for the load.
            item.transform.Find("Text").GetComponent<Text>().text = info.Num.ToString();
            return item;
        }


        //获取红包奖励返回的消息
        void GetRewardResult(Actor_GetUserMailReward message)
        {
            // Error 0 means success: the gained gold, red diamond and items are shown. Any other
            // code shows the server's message as a tip.
            Log.Info(message.Error.ToString() + message.Message);
            if (message.Error == 0)
            {
                ItemGetComponent.Instance.ShowItemGet((int)message.Gold, message.RedDiamond, 0, message.ItemRewards, false);
            }
            else
            {
                FlyingComponent.Instance.ShowTips(message.Message);
            }
        }

        public override void Open()
        {
            base.Open();
            // The list is not drawn here; it is drawn only when Emails data reaches the listener
            // set up in Init.
            SessionComponent.Instance.Session.Send(new Actor_GetUserMail());
        }
    }
}
