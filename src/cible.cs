/*
 * Picks and keeps a target GameObject for its object. Start settles the search tag, makes a
 * movable helper object and waits a second. It then picks a target and, when can_change_target is
 * set, picks again every second. Update also picks again when the target is too close, too far or
 * inactive. ChangeTarget lets the first enabled mode decide.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using System.Linq;
public class cible : MonoBehaviour
{
	public bool can_change_target = true;
	public float change_max = 1000;
	public GameObject Target;
	GameObject fake_target;
	public float target_distance;
	public float target_angle;
	public bool simple_iam;
	/// <summary>
	/// With change_min at 0, only a target at zero flat distance triggers a new pick.
	/// </summary>
	public float change_min;
	public bool cible_proche;
	public bool cible_random;
	public float cible_player;
	public bool cible_nav_mesh;
	public bool cible_info;
	[Header("info")]
	public float Distance_from_Player;
	[System.Serializable]
	public enum TargetType
	{
		nothing,
		Player,
		Zone,
		RandTag

	}
	public Tagg tt;
	info inf;

	IEnumerator Start()
	{
		inf = transform.root.GetComponentInChildren<info>();
		yield return new WaitForEndOfFrame();
		


		fake_target = new GameObject();
		fake_target.name = "fake_target_ " + name;
		string ss = System.Enum.GetName(typeof(Tagg), tt);
		// An Untagged setting is replaced: bots look for Player objects, others for GameController
		// objects.
		if (ss == "Untagged")
		{
			if (inf.bot)
			{
				tt = Tagg.Player;
			}
			else
			{
				tt = Tagg.GameController;
			}
		}
		yield return new WaitForSeconds(1);
		
		ChangeTarget();
		if (can_change_target)
			InvokeRepeating("Check_Close_Target", 1, 1);
	}
	public void Check_Close_Target()
	{
		ChangeTarget();
	}
	void Update()
	{
		if (Target != null)
		{
			target_angle = Vector3.SignedAngle(Target.transform.position - transform.position, transform.forward, Vector3.up);


			// Heights are zeroed so the distance is flat: a target 3 units up and 4 ahead reads 4.
			Vector3 p = transform.position; p.y = 0;
			Vector3 p2 = Target.transform.position; p2.y = 0;

			target_distance = Vector3.Distance(p, p2);

			if (target_distance <= change_min)
			{
				ChangeTarget();
			}

			if (target_distance >= change_max)
			{
				ChangeTarget();
			}
			if (!Target.activeSelf)
			{
				ChangeTarget();
			}
		}
	}
	public void Special_Target(Tagg t)
	{
		tt = t;
		ChangeTarget();
	}

	public void ChangeTarget()
	{
		if (simple_iam)
		{
			Target = easy.me.iam;
			return;
		}

		if (cible_nav_mesh)
		{
			// A random point within 5 units is snapped to the nearest navmesh edge over all areas
			// (mask -1), and the helper object is moved there.
			Vector3 r = transform.position + Random.insideUnitSphere * 5;

			UnityEngine.AI.NavMeshHit hit;
			UnityEngine.AI.NavMesh.FindClosestEdge(r, out hit, -1);
			fake_target.transform.position = hit.position;
			Target = fake_target;
			return;
		}
		if (cible_info)
		{

			// Cleared first, so Target ends null when every info shares this object's team.
			Target = null;
			List<info> la = easy.me.all_info;

			List<GameObject> lag = new List<GameObject>();

			for (int i = 0; i < la.Count; i++)
			{
				if (la[i].team != inf.team)
				{
					lag.Add(la[i].gameObject);
				}
			}


			if (lag.Count != 0)
			{
				Target = Helpme.proche(lag, transform.position);
			}
			return;
		}

		string st = System.Enum.GetName(typeof(Tagg), tt);



		// With no objects under the tag, Target keeps its previous value.
		if (GameObject.FindGameObjectsWithTag(st).Length != 0)
		{
			GameObject[] gotab = GameObject.FindGameObjectsWithTag(st);



			if (cible_random)
			{


				Target = gotab[Random.Range(0, gotab.Length)];
			}
			// These checks run in order and later ones overwrite earlier ones. Closest beats
			// random, and the player beats both when within cible_player; a cible_player of 0
			// turns that last check off.
			if (cible_proche)
			{
				Target = Helpme.proche(GameObject.FindGameObjectsWithTag(st).ToList(), transform.position);
			}
			if (easy.me.iam != null)
			{
				if (cible_player != 0)
				{
					Distance_from_Player = (transform.position - easy.me.iam.transform.position).magnitude;
					if (Distance_from_Player <= cible_player)
					{
						Target = easy.me.iam;
					}
				}
			}
		}
	}
}
