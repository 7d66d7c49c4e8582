// Small working replacement for the pathfinding library the scripts use (written from its callers):
// a grid of 16-unit cells around the scene's solid colliders, searched breadth first.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Pathfinding;

/// <summary>The scene's graph: obstacles are read again on the first route after Scan or UpdateGraphs.</summary>
public class AstarPath : MonoBehaviour {
	public static AstarPath active;
	List<Bounds> obstacles;

	void Awake() { active = this; }
	public void Scan() { obstacles = null; }
	public void UpdateGraphs(GraphUpdateObject update) { obstacles = null; }

	internal List<Bounds> Obstacles() => obstacles ??= Read();

	/// <summary>Enabled solid colliders, except those of the moving characters (objects with a Seeker).</summary>
	internal static List<Bounds> Read() => FindObjectsOfType<Collider2D>()
		.Where(c => c.enabled && !c.isTrigger && c.GetComponentInParent<Seeker>() == null)
		.Select(c => c.bounds).ToList();
}

namespace Pathfinding {
	public delegate void OnPathDelegate(Path p);

	public class Path {
		public List<Vector3> vectorPath = new List<Vector3>();
		public bool error;
	}

	public class GraphUpdateObject {
		public GraphUpdateObject() { }
		public GraphUpdateObject(Bounds bounds) { }
	}

	/// <summary>Finds a route on request and hands it to the callback on its next frame.</summary>
	public class Seeker : MonoBehaviour {
		const float Cell = 16f, Margin = 6f;
		const int Reach = 40;    // cells searched beyond the box around start and end
		const float Near = 24f;  // how far from the goal the last reached cell may lie
		Vector3 start, end;
		OnPathDelegate pending;

		public void StartPath(Vector3 start, Vector3 end, OnPathDelegate callback) {
			this.start = start;
			this.end = end;
			pending = callback;
		}

		void Update() {
			if (pending == null) return;
			OnPathDelegate callback = pending;
			pending = null;
			callback(Find(start, end));
		}

		Path Find(Vector3 from, Vector3 to) {
			List<Bounds> obstacles = AstarPath.active != null ? AstarPath.active.Obstacles() : AstarPath.Read();
			bool Inside(Bounds b, Vector3 p) => Math.Abs(b.center.x - p.x) < b.extents.x + Margin && Math.Abs(b.center.y - p.y) < b.extents.y + Margin;
			bool Blocked(Vector3 p) => obstacles.Any(b => Inside(b, p));
			// A goal inside an obstacle moves to the nearest free point on the obstacle's edge.
			Vector3 goal = to;
			if (Blocked(to)) {
				goal = obstacles.Where(b => Inside(b, to)).SelectMany(b => new[] {
					new Vector3(b.center.x - b.extents.x - Margin, to.y), new Vector3(b.center.x + b.extents.x + Margin, to.y),
					new Vector3(to.x, b.center.y - b.extents.y - Margin), new Vector3(to.x, b.center.y + b.extents.y + Margin) })
					.Where(p => !Blocked(p)).OrderBy(p => Vector3.Distance(p, to)).DefaultIfEmpty(IMPOSSIBLE).First();
			}
			Path path = new Path { error = goal.Equals(IMPOSSIBLE) };
			if (path.error) return path;

			(int, int) startCell = CellOf(from), goalCell = CellOf(goal);
			int minX = Math.Min(startCell.Item1, goalCell.Item1) - Reach, maxX = Math.Max(startCell.Item1, goalCell.Item1) + Reach;
			int minY = Math.Min(startCell.Item2, goalCell.Item2) - Reach, maxY = Math.Max(startCell.Item2, goalCell.Item2) + Reach;
			bool Free((int x, int y) c) => c.x >= minX && c.x <= maxX && c.y >= minY && c.y <= maxY && !Blocked(Center(c));

			var cameFrom = new Dictionary<(int, int), (int, int)> { [startCell] = startCell };
			var queue = new Queue<(int, int)>();
			queue.Enqueue(startCell);
			(int, int) best = startCell;
			while (queue.Count > 0) {
				(int x, int y) c = queue.Dequeue();
				if (Vector3.Distance(Center(c), goal) < Vector3.Distance(Center(best), goal)) best = c;
				if (c == goalCell) break;
				foreach ((int, int) n in new[] { (c.x + 1, c.y), (c.x - 1, c.y), (c.x, c.y + 1), (c.x, c.y - 1) })
					if (!cameFrom.ContainsKey(n) && Free(n)) { cameFrom[n] = c; queue.Enqueue(n); }
			}
			if (Vector3.Distance(Center(best), goal) > Near) {
				path.error = true;
				return path;
			}
			for ((int, int) c = best; ; c = cameFrom[c]) {
				path.vectorPath.Insert(0, Center(c));
				if (c == startCell) break;
			}
			path.vectorPath[0] = from;
			path.vectorPath.Add(goal);
			return path;
		}

		static readonly Vector3 IMPOSSIBLE = new Vector3(float.PositiveInfinity, float.PositiveInfinity, 0);
		static Vector3 Center((int x, int y) c) => new Vector3(c.x * Cell, c.y * Cell, 0);
		static (int, int) CellOf(Vector3 p) => ((int)Math.Round(p.x / Cell), (int)Math.Round(p.y / Cell));
	}
}
