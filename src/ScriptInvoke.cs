using UnityEngine;

// late-bound calls on components and objects that are only known by name
public static class ScriptInvoke {
	
	/// <summary>
	/// methodName is resolved on target at run time, so a misspelt name or a wrong argument count
	/// fails only when the call is made.
	/// </summary>
	public static object Invoke (this object target, string methodName, object[] args) {
		return UnityScript.Lang.UnityRuntimeServices.Invoke(target, methodName, args, typeof(MonoBehaviour));
	}
	
}
