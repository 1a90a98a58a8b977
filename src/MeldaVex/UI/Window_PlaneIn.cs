/*
 * Handles UI message 30, which carries a plane id. It shows the matching child under Plane on its
 * own, and a coroutine closes the window three seconds later.
 */
using BDFramework.UFlux;
using BDFramework.UI;
using BDFramework;
using BDFramework.UFlux.Reducer;
using ETHotfix;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace MeldaVex.UI
{
	[UIAttribute((int)WinEnum.Win_PlaneIn, @"Windows/UFlux/PlaneIn/Window_PlaneIn")]
	public class Window_PlaneIn : AWindow
	{
		public Window_PlaneIn(string path) : base(path)
		{
		}

		public Window_PlaneIn(Transform transform) : base(transform)
		{
		}

		public override void Init()
		{
			base.Init();
		}

		[UIMessageAttribute(30)]
		void OnSpecialPlaneIn(UIMessageData msg)
		{
			var planeId = msg.GetData<string>();
			
			if (string.IsNullOrEmpty(planeId))
			{
				Close();
			}

			// Children 2000 to 2003 are hidden first. An id naming none of them shows nothing and
			// starts no timed close.
			for (int i = 2000; i <= 2003; i++)
			{
				Transform.Find($"Plane/{i}").gameObject.SetActive(false);
			}
			
			var planeTrans = Transform.Find($"Plane/{planeId}");
			if (planeTrans != null)
			{
				planeTrans.gameObject.SetActive(true);
				IEnumeratorTool.StartCoroutine(OnClose());
			}
		}
		
		IEnumerator OnClose()
		{
			yield return new WaitForSeconds(3);
			
			Close();
		}
	}

}
