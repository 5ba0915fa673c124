using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;


public class RandomPointsOnNavMesh : MonoBehaviour
{
    private Vector3 finalPoint;

    public float range = 10.0f; //radius of sphere

    IEnumerator RandomPoint(Vector3 center, float range)
    {

        // The candidate lies anywhere inside a sphere of radius range around center, so range 10
        // allows up to 10 units off.
        Vector3 randomPoint = center + Random.insideUnitSphere * range;
        NavMeshHit hit;
        // SamplePosition only looks within 1 unit of the candidate for the nearest navmesh point;
        // a miss draws a new candidate.
        while (!NavMesh.SamplePosition(randomPoint, out hit, 1.0f, NavMesh.AllAreas))
        {
            randomPoint = center + Random.insideUnitSphere * range;
            yield return new WaitForSeconds(0.01f);
        }
        finalPoint = hit.position;
        yield return new WaitForSeconds(0.1f);
    }
    void Update()
    {
        StartCoroutine(RandomPoint(transform.position, range));
        Debug.DrawRay(finalPoint, Vector3.up, Color.blue, 1.0f);
    }
}
