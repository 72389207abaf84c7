/*
 * Holds objects in a dynamic array and logs the distance from a given object to each one. Start
 * pushes testObject into the list. calculateClosest returns nothing and keeps no result, and both
 * members read transform through dynamic dispatch.
 */
using UnityEngine;

public class targetList : MonoBehaviour {
	
	public UnityScript.Lang.Array targetArray = new UnityScript.Lang.Array(  );
	public Rigidbody testObject;
	
	public void Start () {
		testClass();
		Debug.Log("hej fr�n targetList Start");
	}
	
	public void setArray (object inputObject) {
		targetArray.Push(inputObject);
		Debug.Log("hej fr�n targetList setArray");
	}
	
	public void Update () {
	
	}
	public void testClass () {
		setArray(testObject);
		Debug.Log("hej fr�n targetList testClass");
	}
	
	public void calculateClosest (object originObject) {	
		Debug.Log("hej fr�n targetList calculateClosest");
		object result;
		Vector3 position = ((dynamic)originObject).transform.position;
		for(int i = 0; i < targetArray.length ; i++){
			result = Vector3.Distance(position, ((dynamic)targetArray[i]).transform.position);
			Debug.Log(result);
			Debug.Log("hej");
		}
	}
}
