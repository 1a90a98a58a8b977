using UnityEngine;
using UnityEngine.UI;
using BDFramework.UFlux;

namespace ETHotfix   
{
	public partial class Window_Skin_1001 : AWindow
	{
		/// <summary>
		/// 按钮-BtnClose
		/// </summary>
		[TransformPath("BtnClose")] private UnityEngine.UI.Button BtnClose;
		

		/// <summary>
		/// 按钮-BuyButton
		/// </summary>
		[TransformPath("BuyButton")] private UnityEngine.UI.Button BuyButton;

		/// <summary>
		/// 文本-CurrentTime
		/// </summary>
		[TransformPath("CurrentTime")] private UnityEngine.UI.Text CurrentTimeText;
    }
}
