/*
 * Shows the skin list window. Opening it sends an Actor_GetUserSkin request, and the reply handler
 * stores the user's skins in SkinComponent and redraws four fixed entries under SkinTrans. Each
 * entry ends in one of three states: equipped, owned and equippable, or not owned with a button
 * that opens a purchase window. The equip buttons send Actor_PlayerSkinEquip. The entries change
 * only when the next skin list reply is handled.
 */
using System;
using System.Collections.Generic;
using BDFramework.DataListener;
using BDFramework.Mgr;
using BDFramework.UFlux;
using BDFramework.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ETHotfix
{
    [UIAttribute(WinEnum.Win_Skin, "Windows/UFlux/Skin/Window_Skin")]
    public partial class Window_Skin: AWindow
    {
        public Window_Skin(string path) : base(path)
        {
        }
        /// <summary>
        /// Wires the close button and subscribes OnGetUserSkinResp to Msg.GetUserSkin replies.
        /// Window_Skin_1001 subscribes to the same message, so a single reply reaches both windows'
        /// handlers.
        /// </summary>
        public override void Init()
        {
            base.Init();

            this.BtnClose.onClick.AddListener(() =>
            {
                this.Close();
            });

            DataListenerComponent.Instance.ProtoDataListenerServer.AddListener<Actor_GetUserSkin>(Msg.GetUserSkin,OnGetUserSkinResp);
            

        }


        /// <summary>
        /// Rebuilds every entry from the reply. currentSkinId is reset first so that an id from an
        /// earlier reply cannot carry over when nothing is equipped now.
        /// </summary>
        private void OnGetUserSkinResp(Actor_GetUserSkin obj)
        {
            this.currentSkinId = "";
            SkinComponent.Instance.UserSkins = obj.UserSkinDatas;
            // Picks the first skin that is both marked equipped and not yet expired. An equipped
            // skin whose ExpireTime has passed is skipped, so currentSkinId stays empty and the
            // default entry is drawn as equipped.
            foreach (var skin in SkinComponent.Instance.UserSkins)
            {
                if (skin.IsEquiped && DateTime.Parse(skin.ExpireTime)>DateTime.Now)
                {
                    this.currentSkinId = skin.SkinId.ToString();
                    break;
                }
            }

            // The empty id is the default entry: "Skin" plus "" finds the child named Skin, while
            // "1001" finds Skin1001.
            foreach (var skinId in new List<string> {"", "1001", "1002", "1003"})
            {
                var trans = this.SkinTrans.Find("Skin"+skinId);
                // The equipped entry shows only the HasEquip marker, with no buttons.
                if (this.currentSkinId == skinId)
                {
                    trans.Find("BtnEquip").gameObject.SetActive(false);
                    trans.Find("BtnToGet").gameObject.SetActive(false);
                    trans.Find("HasEquip").gameObject.SetActive(true);
                    // The default entry is always shown with a permanent validity text; owned
                    // skins show their ExpireTime instead.
                    if (this.currentSkinId == "")
                    {
                        trans.Find("Time").GetComponent<Text>().text = "有效期：永久";
                    }
                    else
                    {
                        foreach (var skin in SkinComponent.Instance.UserSkins)
                        {
                            if (skin.SkinId.ToString() == this.currentSkinId)
                            {
                                trans.Find("Time").GetComponent<Text>().text = "有效期："+skin.ExpireTime;
                                break;
                            }
                        }
                    }

                }
                else
                {
                    // Not equipped, so ownership is looked up. The loop does not break, so if the
                    // list holds the same SkinId twice, the last match is used.
                    UserSkinData skinData = null;
                    foreach (var skin in SkinComponent.Instance.UserSkins)
                    {
                        if (skin.SkinId.ToString()==skinId)
                        {
                            skinData = skin;
                        }
                    }

                    // With no data, the entry is either the default one, which anyone may equip,
                    // or a skin that has not been bought.
                    if (skinData==null)
                    {
                        //没有
                        if (skinId=="")
                        {
                            //默认皮肤
                            //可以装备
                            trans.Find("BtnEquip").gameObject.SetActive(true);
                            trans.Find("BtnToGet").gameObject.SetActive(false);
                            trans.Find("HasEquip").gameObject.SetActive(false);
                            trans.Find("Time").GetComponent<Text>().text = "有效期：永久";
                            // This handler runs on every reply, so the old listeners are cleared
                            // first. Without this, each redraw would stack another send on the
                            // same button.
                            trans.Find("BtnEquip").GetComponent<Button>().onClick.RemoveAllListeners();
                            // SkinId 0 asks to equip the default entry; Window_Skin_1001 likewise
                            // maps a CurrentSkinId of 0 to the empty id.
                            trans.Find("BtnEquip").GetComponent<Button>().onClick.AddListener(() =>
                            {
                                //装备中
                                SessionComponent.Instance.Session.Send(new Actor_PlayerSkinEquip
                                {
                                    SkinId = 0
                                });
                            });
                        }
                        else
                        {
                            //皮肤未购买
                            trans.Find("BtnEquip").gameObject.SetActive(false);
                            trans.Find("BtnToGet").gameObject.SetActive(true);
                            trans.Find("HasEquip").gameObject.SetActive(false);
                            trans.Find("Time").GetComponent<Text>().text = "";
                            // This is parsed outside the click handler, and only the non-empty ids
                            // "1001" to "1003" reach this branch, so the parse gets a numeric
                            // string.
                            int skinidint = int.Parse(skinId);
                            trans.Find("BtnToGet").GetComponent<Button>().onClick.RemoveAllListeners();
                            // 1001 opens its own purchase window, while 1002 and 1003 both open
                            // Win_LuckyChou; any other id does nothing.
                            trans.Find("BtnToGet").GetComponent<Button>().onClick.AddListener(() =>
                            {
                                //弹出购买界面
                                switch (skinidint)
                                {

                                    case 1001:
                                        {
                                            UIManager.Inst.ShowWindow(WinEnum.Win_Skin1001);
                                        }
                                        break;
                                    case 1002:
                                    case 1003:
                                    {
                                        UIManager.Inst.ShowWindow(WinEnum.Win_LuckyChou);
                                    }
                                        break;
                                }
                              
                            });
                            
                        }


                    }
                    else
                    {
                        //皮肤未装备
                        //可以装备
                        trans.Find("BtnEquip").gameObject.SetActive(true);
                        trans.Find("BtnToGet").gameObject.SetActive(false);
                        trans.Find("HasEquip").gameObject.SetActive(false);
                        // An owned skin that is not the current one ends up here. That includes
                        // one marked equipped but already expired, which shows its past expiry and
                        // an equip button.
                        trans.Find("Time").GetComponent<Text>().text = "有效期：" + skinData.ExpireTime;
                        trans.Find("BtnEquip").GetComponent<Button>().onClick.RemoveAllListeners();
                        trans.Find("BtnEquip").GetComponent<Button>().onClick.AddListener(() =>
                        {
                            //装备中
                            SessionComponent.Instance.Session.Send(new Actor_PlayerSkinEquip
                            {
                                SkinId = int.Parse(skinId)
                            });
                        });
                    }

                }
            }
        }

        /// <summary>
        /// Each open asks the server for fresh data; the entries are drawn only when the reply
        /// reaches OnGetUserSkinResp.
        /// </summary>
        public override void Open()
        {
            base.Open();

            SessionComponent.Instance.Session.Send(new Actor_GetUserSkin());
        }
    }
}
