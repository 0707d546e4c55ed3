using UnityEngine; // using statements must come BEFORE any statement in your code
using System.Collections; 								// these statements import predefined namespaces from the .NET Framework
using System.Collections.Generic; 						// just like UnityScript, you can use multiple statements per line,
// but each C# statement must END with a semi-colon (this example uses only one statement per line for clarity)

public class ButtonStartGame : MonoBehaviour {
	public ButtonStartGame () {
	}
	
	public void StartGame () {
		// A negative fighter index means none is chosen, so nothing starts.
		if (global.Fighter < 0){
			return;
		}
		Time.timeScale = 1f;
		// A mission outside 0 to 2 keeps the previous LoadingLevel.
		switch (global.Mission){
		case 0:
			global.LoadingLevel = "Level1";
			break;
		case 1:
			global.LoadingLevel = "Level2";
			break;
		case 2:
			global.LoadingLevel = "Level3";
			break;
		}
		Application.LoadLevel("loading");

	}
}
