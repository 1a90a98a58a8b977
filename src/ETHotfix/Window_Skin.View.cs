/*
 * Binds the skin window's close button and list container, and holds the equipped skin id shared
 * by its handlers.
 */
using BDFramework.UFlux;
using UnityEngine;
namespace ETHotfix   
{
    public partial class Window_Skin : AWindow
    {
        [TransformPath("BtnClose")] private UnityEngine.UI.Button BtnClose;
        [TransformPath("ScrollView/Viewport/Content")] private Transform SkinTrans;
        private string currentSkinId = "";
    }
}
