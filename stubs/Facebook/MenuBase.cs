// Stand-in for the Facebook SDK's example scaffolding (ConsoleBase, MenuBase): the menu is drawn each frame, Button(label) is true when the host tapped that label, HandleResult keeps the last response.
using UnityEngine;

namespace Facebook.Unity.Example
{
	internal class ConsoleBase : MonoBehaviour
	{
		string tapped;

		public string LastResponse { get; protected set; }

		// Host hook: the label tapped, seen by Button() in the next drawing of the menu.
		public void Tap(string label) { tapped = label; }

		protected bool Button(string label) { return label == tapped; }

		internal void EndGui() { tapped = null; }
	}

	internal abstract class MenuBase : ConsoleBase
	{
		protected abstract void GetGui();

		protected void Update()
		{
			GetGui();
			EndGui();
		}

		protected void HandleResult(IResult result)
		{
			LastResponse = "Error Response: " + result.Error;
			Debug.Log(LastResponse);
		}
	}
}
