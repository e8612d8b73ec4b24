using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The background's particles are its children. While connections is on, each two particles
/// nearer than distance are joined by a line; while it is off no line is drawn.
/// </summary>
public class ParticleBackground : MonoBehaviour
{
    public bool connections;
    public float distance = 2.5f;

    private List<Transform> particles = new List<Transform>();
    private List<LineRenderer> lines = new List<LineRenderer>();

    void Start()
    {
        foreach (Transform particle in transform)
        {
            particles.Add(particle);
        }
    }

    void LateUpdate()
    {
        int drawn = 0;
        if (connections)
        {
            for (int i = 0; i < particles.Count; i++)
            {
                for (int j = i + 1; j < particles.Count; j++)
                {
                    if (Vector2.Distance(particles[i].position, particles[j].position) < distance)
                    {
                        // Lines are kept as children and reused, so the background hides them with itself.
                        if (drawn == lines.Count)
                        {
                            GameObject line = new GameObject("Line");
                            line.transform.SetParent(transform);
                            lines.Add(line.AddComponent<LineRenderer>());
                        }
                        lines[drawn].gameObject.SetActive(true);
                        lines[drawn].SetPosition(0, particles[i].position);
                        lines[drawn].SetPosition(1, particles[j].position);
                        drawn++;
                    }
                }
            }
        }
        for (int i = drawn; i < lines.Count; i++)
        {
            lines[i].gameObject.SetActive(false);
        }
    }
}
