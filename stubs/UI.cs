// Stand-in for Unity's UI (namespace UnityEngine.UI): a Button with its Image, clicked by host/.
using System;

namespace UnityEngine.UI
{
	public class Image
	{
		public Sprite sprite;
	}

	/// <summary>
	/// host/ wires onClick; a click on a disabled button or an inactive object does nothing.
	/// </summary>
	public class Button : Behaviour
	{
		public Image image = new Image();
		public Action onClick;
	}
}
