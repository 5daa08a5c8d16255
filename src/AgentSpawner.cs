/*
 * Spawns copies of agentPrefab at randomly chosen child transforms of this object, each with a
 * random heading about the vertical axis, and parents each copy under this object. A coroutine
 * checks only once per second, so with spawnInterval 5 a spawn lands about every 6 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AgentSpawner : MonoBehaviour {
	public GameObject agentPrefab;
	float timeAtLastSpawn;
	public float spawnInterval = 5.0f;
	public float destroyDelay = 10.0f;
	List<Transform> spawnPoints = new List<Transform>();

	void Start() {
		// Children are gathered once, here, so agents parented under this object later never
		// become spawn points.
		foreach(Transform t in transform) {
			spawnPoints.Add(t);
		}
		
		timeAtLastSpawn = Time.time;
		if(spawnPoints.Count > 0) {
			StartCoroutine("SpawnNewAgents");
		}
	}
	
	IEnumerator SpawnNewAgents() {
		while(true) {
			if(Time.time - timeAtLastSpawn > spawnInterval) {
				Transform spawnPoint = spawnPoints[Random.Range(0, spawnPoints.Count)];
				if(spawnPoint) {
					Quaternion rot = Quaternion.AngleAxis(Random.Range(0.0f, 360.0f), Vector3.up);
					GameObject go = Instantiate(agentPrefab, spawnPoint.position, rot) as GameObject;
					go.transform.parent = transform;
					timeAtLastSpawn = Time.time;
				}
			}
			yield return new WaitForSeconds(1.0f);
		}
	}
	
}
