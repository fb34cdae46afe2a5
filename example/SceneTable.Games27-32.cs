using PRIDALIN;
using UnityEngine;

// Per-game scene values for games 27-32 (see SceneTable.cs): positions, array lengths, wiring.
// Each view spans x spot +-7.5, y -4 .. 6; Menu, Help and Replay sit in its top row, the start quad in
// the strip y -4 .. -1; the scripts' local positions are relative to a board object at (spot, 0, 0).
public static partial class SceneTable
{
	/// <summary>The parts games 27-32 share: the board, the top row of buttons, the texts, the hint board
	/// (closed: scale 0, z 3.5) with its Close button on it. Returns the board.</summary>
	static Transform Common27to32(MonoBehaviour g, int n, Transform parent = null)
	{
		float x = GameSpot(n);
		Transform board = Scene.Put(new GameObject("Board" + n), x, 0f, 0f, 0f, 0f, Scene.Roots[g].transform).transform;
		if (parent == null) parent = Scene.Roots[g].transform;
		string[] top = { "Menu_TouchDown", "Help_TouchDown", "Replay_TouchDown" };
		for (int i = 0; i < 3; i++) Scene.Put(Scene.Button(g, top[i]), x - 6f + 2f * i, 5.3f, 0f, 1.6f, 1f, parent);
		foreach (string f in new[] { "Ready", "Ready_shdw", "Lvl_failed_textmesh", "Lvl_failed_textmesh_shdw", "_Timer", "_Timer_shdw" })
			if (g.GetType().GetField(f) != null)
				Scene.Put(Scene.Obj(g, f), x + (f.StartsWith("_T") ? 5f : 0f), f.StartsWith("L") ? 2f : 4f, 0f, 0f, 0f, parent);
		Scene.Put(Scene.Obj(g, "rectOriginal"), x, Scene.StripY, 1f, 14f, Scene.StripH, parent);
		GameObject hint = Scene.Put(Scene.Obj(g, "HintBoard"), x, 1.3f, 3.5f, 10f, 6f, parent);
		hint.transform.localScale = Vector3.one;
		Scene.Put(Scene.Button(g, "Close"), x + 4f, 3.3f, 3.4f, 1.5f, 1f, hint.transform);
		BeforeRound(TextField(g, "Ready"), TextField(g, "Ready_shdw"), TextField(g, "Lvl_failed_textmesh"), TextField(g, "Lvl_failed_textmesh_shdw"), hint);
		return board;
	}

	/// <summary>A placeholder replaced in an array is no longer part of the scene.</summary>
	static void Drop27to32(Object o)
	{
		if (o) Object.DestroyImmediate(o is Component ? ((Component)o).gameObject : o);
	}

	static partial void Game27(AllRefrence r)
	{
		MiniGame27 g = r.ScriptOfGame27;
		Transform b = Common27to32(g, 27);
		// The mice are the colliders of Action_RatN_TouchDown, in a row above the floor (placed: within 2.5).
		for (int i = 0; i < 5; i++)
		{
			GameObject rat = Scene.Button(g, "Rat" + (i + 1) + "_TouchDown");
			Drop27to32(g.Rat[i]);
			g.Rat[i] = Scene.Put(rat, b.position.x - 5f + 2.5f * i, 2.5f, 0f, 1.2f, 1f, b);
			rat.GetComponent<Renderer>().sharedMaterial = g.RatMat[i];
		}
		Scene.Put(Scene.Obj(g, "Floor"), b.position.x, -2.5f, 0f, 6f, 1f, b);
		Scene.Put(Scene.Obj(g, "AllRat"), b.position.x, 0f, 1f, 0f, 0f, b);
		Scene.Put(Scene.Obj(g, "AllRatTarget"), b.position.x, 0.3f, 1f, 0f, 0f, b);
	}

	static partial void Game28(AllRefrence r)
	{
		MiniGame28 g = r.ScriptOfGame28;
		Transform b = Common27to32(g, 28);
		// OnEnable puts the handles, heart and shadow at local spots on the board; a stroke is a handle
		// dragged up to 2.45 and down to 1.40 (world y), inside its clamp 1.0 .. 2.8.
		foreach (string f in new[] { "Handle1", "Handle2", "Heart", "HeartShadow" }) Scene.Obj(g, f).transform.parent = b;
		Scene.Put(Scene.Obj(g, "TargetHeart"), b.position.x, 3f, 0f, 0f, 0f, b);
		Transform h1 = g.Handle1, h2 = g.Handle2;
		h1.localScale = h2.localScale = new Vector3(1f, 0.6f, 1f);
		foreach (Transform h in new[] { h1, h2 }) { h.gameObject.AddComponent<BoxCollider>(); h.gameObject.AddComponent<AudioSource>(); }
		DragPumpOne one = h1.gameObject.AddComponent<DragPumpOne>();
		DragPumpTwo two = h2.gameObject.AddComponent<DragPumpTwo>();
		one.Script28 = two.Script28 = g;
		one.min = two.min = 1f;
		one.max = two.max = 2.8f;
	}

	static partial void Game29(AllRefrence r)
	{
		MiniGame29 g = r.ScriptOfGame29;
		float x = GameSpot(29);
		// The camera rides on the cycle, so the view's buttons, texts, start quad and hint board ride on it too.
		Transform cycle = Scene.Put(Scene.Obj(g, "cycle"), x, 0.7521582f, 0f).transform;
		cycle.parent = Common27to32(g, 29, cycle);
		Scene.Put(Scene.Obj(g, "wheel"), x, -0.5f, 0f, 1.5f, 1.5f, cycle);
		Scene.Put(Scene.Obj(g, "Rat"), x - 0.28f, 1.88f, 0.25f, 0f, 0f, cycle);
		Scene.Put(Scene.Obj(g, "RatTarget"), x - 0.28f, 2.1f, 0.25f, 0f, 0f, cycle);
	}

	static partial void Game30(AllRefrence r)
	{
		MiniGame30 g = r.ScriptOfGame30;
		Transform b = Common27to32(g, 30);
		// Rat1 (start x 904.5) drags left into 903.5 .. 904.5, Rat2 (895.5) right into 895 .. 896.5;
		// either then slides to its target, whose y is below the -2.5 that counts a drop.
		Scene.Obj(g, "Rat1").transform.parent = Scene.Obj(g, "Rat2").transform.parent = b;
		Scene.Put(Scene.Obj(g, "Rat1Target"), b.position.x + 4.5f, -3f, -1.175002f, 0f, 0f, b);
		Scene.Put(Scene.Obj(g, "Rat2Target"), b.position.x - 4.5f, -3f, -1.175002f, 0f, 0f, b);
		Scene.Put(Scene.Obj(g, "DropQuad"), b.position.x, -3f, 0f, 0f, 0f, b);
		g.Rat1.AddComponent<BoxCollider>();
		g.Rat2.AddComponent<BoxCollider>();
		DragMouse1 one = g.Rat1.AddComponent<DragMouse1>();
		DragMouse2 two = g.Rat2.AddComponent<DragMouse2>();
		one.Script30 = two.Script30 = g;
		one.ac = two.ac = new PRIDALINAnimationCurve();
	}

	static partial void Game31(AllRefrence r)
	{
		MiniGame31 g = r.ScriptOfGame31;
		Common27to32(g, 31);
		// The pool (off until the start tap) spawns its 70 hearts at (10000, 10000, 10000) rising to
		// y 10015; its own camera sees y 10000 .. 10010, over the same screen as the main camera.
		ObjectPool2 pool = g.poolingScript;
		pool.transform.parent = g.parentpool.transform;
		pool.enabled = false;
		pool.gameObject.AddComponent<AudioSource>();
		var cam = new GameObject("PoolCamera");
		Scene.Put(cam, 10000f, 10005f, 9980f, 0f, 0f, Scene.Roots[g].transform);
		pool.poolcam = cam.AddComponent<Camera>();
		var heart = new GameObject("Heart");
		heart.AddComponent<MeshRenderer>();
		heart.AddComponent<BoxCollider>();
		Scene.Put(heart, 10000f, 9990f, 10000f, 1.2f, 1.2f, Scene.Roots[g].transform);
		heart.SetActive(false);
		foreach (Object o in pool.objectPrefabs) Drop27to32(o);
		foreach (Object o in pool.Ary) Drop27to32(o);
		pool.objectPrefabs = new[] { heart };
		pool.amountToBuffer = new[] { 70 };
		pool.Ary = new GameObject[70];
		pool.ac = new PRIDALINAnimationCurve();
		// The rats blowing the hearts stand in the pool camera's view; a tap on them is no heart.
		Scene.Put(g.Rat1, 9994f, 10001.5f, 9990f, 1.5f, 1.5f).AddComponent<BoxCollider>();
		Scene.Put(g.Rat2, 10006f, 10001.5f, 9990f, 1.5f, 1.5f).AddComponent<BoxCollider>();
	}

	static partial void Game32(AllRefrence r)
	{
		MiniGame32 g = r.ScriptOfGame32;
		Transform b = Common27to32(g, 32);
		foreach (string f in new[] { "RatGreen", "Targets", "Stak", "dist" }) Scene.Resize(g, f, 6);
		// OnEnable puts the rat mid-view and the six kissers off the sides (local x +-12.5 .. 13.3); the
		// drawn one slides to its target, three left and three right; the rat dragged within 2 kisses it.
		Scene.Obj(g, "Rat").transform.parent = b;
		g.Rat.transform.localScale = new Vector3(1.2f, 1f, 1f);
		g.Rat.AddComponent<BoxCollider>();
		for (int i = 0; i < 6; i++)
		{
			g.RatGreen[i].transform.parent = b;
			Scene.Put(g.Targets[i].gameObject, b.position.x + (i < 3 ? -5f : 5f), 3f - 2.5f * (i % 3), 2.4975f, 0f, 0f, b);
		}
		Scene.Obj(g, "lips").transform.parent = b;
	}
}
