/*
 * Reorders a mesh's triangles by the position of their centers along one axis and rewrites the
 * mesh so each triangle has three vertices of its own, laid out in sorted order. Start sorts this
 * object's mesh once with the configured axis and direction.
 */
using UnityEngine;
using System.Collections.Generic;

public class PolygonSorter : MonoBehaviour {

    public enum Axis { X, Y, Z }

    public Axis sortAxis;
    public bool ascending;

	// Use this for initialization
	protected void Start() {
        MeshFilter filter = GetComponent<MeshFilter>();  
        Mesh mesh = filter.mesh;
        SortMesh(mesh, sortAxis, ascending);
	}

    private class Triangle {
        public int[] verts = new int[3];
        public float depth;
    }

    public static void SortMesh(Mesh __mesh, Axis __sortAxis, bool __ascending) {
        Vector3[] srcVerts = __mesh.vertices;
        Vector2[] srcUVs = __mesh.uv;
        Vector3[] srcNormals = __mesh.normals;
        int[] srcTriangles = __mesh.triangles;
        // Triangles are index triples, so 36 indices give 12 triangles.
        int numberOfTri = srcTriangles.Length / 3;

        // Sized by index count because corners are no longer shared: a quad with 4 vertices and 6
        // indices ends with 6 vertices.
        Vector3[] destVerts = new Vector3[srcTriangles.Length];
        Vector2[] destUVs = new Vector2[srcTriangles.Length];
        Vector3[] destNormals = new Vector3[srcTriangles.Length];
        int[] destTriangles = new int[srcTriangles.Length];

        List<Triangle> t = new List<Triangle>();
        
        for (int i=0; i<numberOfTri; i++) {
            int index1 = srcTriangles[i*3];
            int index2 = srcTriangles[i*3+1];
            int index3 = srcTriangles[i*3+2];

            Vector3 vTriangleCenter;
            
            // Coordinate sums, divided by 3 below to get the triangle's center.
            float avgx = srcVerts[index1].x + srcVerts[index2].x + srcVerts[index3].x;
            float avgy = srcVerts[index1].y + srcVerts[index2].y + srcVerts[index3].y;
            float avgz = srcVerts[index1].z + srcVerts[index2].z + srcVerts[index3].z;

            vTriangleCenter = new Vector3(avgx / 3, avgy / 3, avgz / 3);
            
            float depth;
            switch(__sortAxis) {
                case Axis.X:
                    depth = vTriangleCenter.x;
                    break;
                case Axis.Y:
                    depth = vTriangleCenter.y;
                    break;
                // Z is the default, so any value other than X or Y sorts by z.
                default:
                    depth = vTriangleCenter.z;
                    break;
            }

            Triangle tri = new Triangle();

            tri.verts[0] = index1;
            tri.verts[1] = index2;
            tri.verts[2] = index3;
            tri.depth = depth;

            t.Add(tri);
        }

        // Ascending puts the smallest depth first; List.Sort is not stable, so triangles with
        // equal depth may change relative order.
        if (__ascending) {
            t.Sort(delegate(Triangle a, Triangle b) {
                return a.depth.CompareTo(b.depth);
            });
        } else {
            t.Sort(delegate(Triangle a, Triangle b) {
                return b.depth.CompareTo(a.depth);
            });
        }

        for (int i = 0; i<numberOfTri; i++) {
            Triangle tri = t[i];
            // Triangle i now uses vertices 3i, 3i+1 and 3i+2, so the index buffer is just 0, 1, 2,
            // 3 and so on.
            destTriangles[i*3] = i*3;
            destTriangles[i*3+1] = i*3+1;
            destTriangles[i*3+2] = i*3+2;

            for (int j = 0; j < 3; ++j) {
                int src = tri.verts[j];
                int dest = i*3+j;
            
                // If the mesh has fewer UVs or normals than vertices, indexing throws; the catch
                // logs the triangle and the source and target indices before rethrowing.
                try {
                    destVerts[dest] = srcVerts[src];
                    destUVs[dest] = srcUVs[src];
                    destNormals[dest] = srcNormals[src];
                } catch (System.Exception ex) {
                    Debug.LogError("i: " + i + " [src:" + src + ", dest:" + dest + "]");
                    throw ex;
                }
            }
        }

        // Vertices are assigned before triangles because Unity checks the triangle indices against
        // the current vertex count.
        __mesh.vertices = destVerts;
        __mesh.uv = destUVs;
        __mesh.normals = destNormals;
        __mesh.triangles = destTriangles;
    }

} ///~ PolygonSorter
