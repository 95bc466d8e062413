// Stand-in for the iTweenPath plug-in's named paths: only what the game's scripts call.
using UnityEngine;
using System.Collections.Generic;

public class iTweenPath : MonoBehaviour {
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	void OnEnable() {
		paths[pathName] = this;
	}

	public static Vector3[] GetPath(string name) {
		iTweenPath path;
		return paths.TryGetValue(name, out path) && path != null ? path.nodes.ToArray() : null;
	}
}
