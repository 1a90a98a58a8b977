/*
 * Registers a window under UI id 13 that only runs base initialization; its handler for UI message
 * 0 receives data and does nothing with it.
 */
using BDFramework.UFlux;
using BDFramework;
using BDFramework.UFlux.Reducer;
using ETHotfix;
using UnityEngine;
using UnityEngine.UI;

namespace MeldaVex.UI
{
	[UIAttribute(13, @"Windows/Window_Message")]
	public class Window_Message : AWindow
	{
		public Window_Message(string path) : base(path)
		{
		}

		public Window_Message(Transform transform) : base(transform)
		{
		}

		public override void Init()
		{
			base.Init();
		}

		[UIMessageAttribute(0)]
		void TestMessage(UIMessageData msg)
		{
		}

	}

}
