/*
 * Binds the store window's scroll view from its prefab path.
 */
using BDFramework.UFlux;
using UnityEngine;
using UnityEngine.UI;

namespace ETHotfix   
{
    public partial class Window_Store : AWindow
	{
		[TransformPath("ScrollViewRoot/ScrollView")] private Transform scrollView;
	}
}
