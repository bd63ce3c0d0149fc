using UnityEngine;
using Jurassic;
using Jurassic.Library;

/// <summary>
/// Runs codeString in Jurassic every frame. Scripts get the Vector constructor, a day iterator named
/// days, getPosition / setPosition for this object and setText for the floating text.
/// </summary>
public class JurassicExampleExecute : MonoBehaviour {

	public string codeString;
	public string floatingText;

	ScriptEngine engine;
	jsVectorConstructor vector;

	void Start () {
		engine = new ScriptEngine();
		vector = new jsVectorConstructor(engine);
		engine.SetGlobalValue("Vector", vector);
		engine.SetGlobalValue("days", new jsDayIterator(engine));
		engine.SetGlobalFunction("getPosition", new System.Func<ObjectInstance>(GetPosition));
		engine.SetGlobalFunction("setPosition", new System.Action<ObjectInstance>(SetPosition));
		engine.SetGlobalFunction("setText", new System.Action<string>(SetText));
	}

	// A script error is thrown on to the engine, which logs it; the next frame tries again.
	void Update () {
		if (!string.IsNullOrEmpty(codeString))
			engine.Execute(codeString);
	}

	void OnGUI () {
		GUILayout.Label(floatingText);
	}

	ObjectInstance GetPosition () {
		return vector.Construct(transform.position.x, transform.position.y, transform.position.z);
	}

	void SetPosition (ObjectInstance v) {
		transform.position = new Vector3((float)TypeConverter.ToNumber(v["x"]), (float)TypeConverter.ToNumber(v["y"]), (float)TypeConverter.ToNumber(v["z"]));
	}

	void SetText (string text) {
		floatingText = text;
	}
}
