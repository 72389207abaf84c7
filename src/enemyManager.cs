using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class enemyManager : MonoBehaviour
{
	public float roidStartspeedMultiplier = 100f;
	public ControllerAsteroids3d controller;
	public GUISkin marketSkin;
	public GameObject Asteroid;
	public GameObject warningSignPrefab;
	private int generatedAsteroids;
	private Vector2 textSize = new Vector2(190f, 40f);
	private bool skip;
	private bool inUse;
	private bool showWarning;
	public new void OnGUI()
	{
		GUI.skin = this.marketSkin;
		if (this.showWarning)
		{
			Color contentColor = GUI.contentColor;
			contentColor.b = 0f;
			contentColor.g = 0f;
			contentColor.r = 1f;
			GUI.contentColor = contentColor;
			GUI.Label(new Rect((float)(Screen.width / 2) - this.textSize.x / 2f, (float)(Screen.height / 2 - 115), this.textSize.x, this.textSize.y), "WARNING: INCOMING ROCKS!!");
		}
	}
	public void Test()
	{
		object enemy = this.getEnemy(0);
		this.spawnEnemy((GameObject)enemy);
	}
	public void spawnEnemy(GameObject enemy)
	{
		this.spawnAtRandomPositionWithRandomMovement(enemy);
	}
	public void spawnRandomEnemy()
	{
		object obj = this.getSpawnPoint();
		object enemy = this.getEnemy(UnityEngine.Random.Range(0, 2));
		this.spawnAtRandomPositionWithRandomMovement((GameObject)enemy);
	}
	public object getEnemy(int whichEnemy)
	{
		object obj = null;
		switch (whichEnemy)
		{
		case 0:
			obj = this.controller.getResource("drainroid");
			break;
		case 1:
			obj = this.controller.getResource("ironroid");
			break;
		case 2:
			obj = this.controller.getResource("disruptorroid");
			break;
		case 3:
			obj = this.controller.getResource("hunter");
			break;
		default:
			obj = null;
			break;
		}
		return obj;
	}
	public object getSpawnPoint()
	{
		int num = UnityEngine.Random.Range(0, 4);
		object result;
		switch (num)
		{
		case 0:
			result = this.getLeftSpawnPoint();
			break;
		case 1:
			result = this.getRightSpawnPoint();
			break;
		case 2:
			result = this.getBottomSpawnPoint();
			break;
		case 3:
			result = this.getTopSpawnPoint();
			break;
		default:
			result = null;
			break;
		}
		return result;
	}
	public Vector3 getLeftSpawnPoint()
	{
		Vector3 vector = GameObject.Find("spawnPointTopLeft").transform.position + new Vector3(0f, 0f, -5f);
		Vector3 vector2 = GameObject.Find("spawnPointBottomLeft").transform.position + new Vector3(0f, 0f, 5f);
		return this.generateRandomPoint(vector, vector2);
	}
	public Vector3 getRightSpawnPoint()
	{
		Vector3 vector = GameObject.Find("spawnPointTopRight").transform.position + new Vector3(0f, 0f, -5f);
		Vector3 vector2 = GameObject.Find("spawnPointBottomRight").transform.position + new Vector3(0f, 0f, 5f);
		return this.generateRandomPoint(vector, vector2);
	}
	public Vector3 getTopSpawnPoint()
	{
		Vector3 vector = GameObject.Find("spawnPointTopLeft").transform.position + new Vector3(5f, 0f, 0f);
		Vector3 vector2 = GameObject.Find("spawnPointTopRight").transform.position + new Vector3(-5f, 0f, 0f);
		return this.generateRandomPoint(vector, vector2);
	}
	public Vector3 getBottomSpawnPoint()
	{
		Vector3 vector = GameObject.Find("spawnPointBottomLeft").transform.position + new Vector3(5f, 0f, 0f);
		Vector3 vector2 = GameObject.Find("spawnPointBottomRight").transform.position + new Vector3(-5f, 0f, 0f);
		return this.generateRandomPoint(vector, vector2);
	}
	public Vector3 generateRandomPoint(object positionA, object positionB)
	{
		return new Vector3((float)Boo.Lang.Runtime.RuntimeServices.Invoke(typeof(UnityEngine.Random), "Range", new object[]
		{
			UnityScript.Lang.UnityRuntimeServices.GetProperty(positionA, "x"),
			UnityScript.Lang.UnityRuntimeServices.GetProperty(positionB, "x")
		}), (float)Boo.Lang.Runtime.RuntimeServices.Invoke(typeof(UnityEngine.Random), "Range", new object[]
		{
			UnityScript.Lang.UnityRuntimeServices.GetProperty(positionA, "y"),
			UnityScript.Lang.UnityRuntimeServices.GetProperty(positionB, "y")
		}), (float)Boo.Lang.Runtime.RuntimeServices.Invoke(typeof(UnityEngine.Random), "Range", new object[]
		{
			UnityScript.Lang.UnityRuntimeServices.GetProperty(positionA, "z"),
			UnityScript.Lang.UnityRuntimeServices.GetProperty(positionB, "z")
		}));
	}
	public void spawnAtRandomPositionWithRandomMovement(GameObject enemy)
	{
		Vector3 vector = (Vector3)this.getSpawnPoint();
		enemy = (GameObject)UnityEngine.Object.Instantiate(enemy, vector, UnityEngine.Random.rotation);
		object wrapSceneCoordinates = UnityScript.Lang.UnityRuntimeServices.Invoke(enemy.GetComponent(typeof(wrapScene)), "getWrapSceneCoordinates", new object[0], typeof(MonoBehaviour));
		object slice = Boo.Lang.Runtime.RuntimeServices.GetSlice(wrapSceneCoordinates, string.Empty, new object[]
		{
			0
		});
		object slice2 = Boo.Lang.Runtime.RuntimeServices.GetSlice(wrapSceneCoordinates, string.Empty, new object[]
		{
			1
		});
		object slice3 = Boo.Lang.Runtime.RuntimeServices.GetSlice(wrapSceneCoordinates, string.Empty, new object[]
		{
			2
		});
		object slice4 = Boo.Lang.Runtime.RuntimeServices.GetSlice(wrapSceneCoordinates, string.Empty, new object[]
		{
			3
		});
		Vector3 vector2 = new Vector3(0f, 0f, 0f);
		Vector3 position = enemy.transform.position;
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", position.x, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", slice, 5))))
		{
			vector2 = this.getRightSpawnPoint();
		}
		else
		{
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", position.x, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", slice2, 5))))
			{
				vector2 = this.getLeftSpawnPoint();
			}
			else
			{
				if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", position.z, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", slice3, 5))))
				{
					vector2 = this.getBottomSpawnPoint();
				}
				else
				{
					if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", position.z, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", slice4, 5))))
					{
						vector2 = this.getTopSpawnPoint();
					}
				}
			}
		}
		Transform transform = new GameObject("refPoint").transform;
		transform.position = vector2;
		enemy.transform.LookAt(transform);
		UnityScript.Lang.UnityRuntimeServices.Invoke(enemy.GetComponent(typeof(recieveRndMovement)), "startMovement", new object[]
		{
			enemy.transform.forward,
			this.roidStartspeedMultiplier
		}, typeof(MonoBehaviour));
		UnityEngine.Object.Destroy(transform.gameObject);
		UnityScript.Lang.UnityRuntimeServices.Invoke(this.controller.GetComponent("ControllerAsteroids3d"), "addAnActiveAsteroid", new object[]
		{
			enemy
		}, typeof(MonoBehaviour));
	}
	public IEnumerator generateAsteroids(int howMany)
	{
		if (!this.inUse)
		{
			this.inUse = true;
			this.generatedAsteroids++;
			for (int spawned = 0; spawned < howMany; spawned++)
			{
				this.showWarning = true;
				float num = 0f;
				for (int i = 0; i < 4; i++)
				{
					while (num < 1f)
					{
						num += 0.1f;
						yield return new WaitForSeconds(0.01f);
					}
					while (num > 0f)
					{
						num -= 0.1f;
						yield return new WaitForSeconds(0.01f);
					}
				}
				this.showWarning = false;
				this.spawnAtRandomPositionWithRandomMovement(this.Asteroid);
			}
			this.inUse = false;
		}
	}
}
