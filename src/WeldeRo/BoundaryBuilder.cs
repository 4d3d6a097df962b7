using UnityEngine;
using System.Collections.Generic;

namespace WeldeRo
{

    // Allows us to run code in the editor without pressing play.
    [ExecuteInEditMode]
    public class BoundaryBuilder : MonoBehaviour
    {

        [Tooltip("All of the boundaries in this scene.")]
        public List<Boundary> boundaries;

        /// <summary>
        /// Creates a child "New Boundary" at the builder's origin with the builder's rotation,
        /// gives its Boundary default colours, and returns it.
        /// </summary>
        public GameObject AddBoundary()
        {

            // Make a new GameObject containing a boundary component to be added to a scene.
            GameObject boundary = new GameObject("New Boundary");

            // Set the node parent and position to be this node's.
            boundary.transform.parent = transform;
            boundary.transform.localPosition = Vector3.zero;
            boundary.transform.rotation = transform.rotation;

            Boundary boundaryComponent = boundary.AddComponent<Boundary>();

            boundaryComponent.boundaryColour = new Color(0f, 1f, .5f, .6f);
            boundaryComponent.nodeColour = new Color(1f, 0f, 0f, .6f);

            return boundary;
        }

        private void Update()
        {

            // Application.isEditor is true in edit mode and play mode inside the editor, so this
            // runs in both.
            if (Application.isEditor)
            {

                // Make sure that all child nodes are saved to the 
                // Node List "boundaries".

                // This also allows us to drag nodes into the scene on a whim, "Prefab" style, 
                // and have them be applied without explicitly defining them.

                // Ensure that the builder's position is always 0, 0, 0. It is just an empty 
                // GameObject to provide a central point for Nodes to be organised. Think of 
                // it as descendent from SceneOrigin. The only use for this is visual clarity.

                // Ensure that the Boundary List and Detection List is always up to date 
                // with the boundaries present in the level.

                if (transform.position != Vector3.zero)
                {
                    // The builder is pinned to world origin so that child nodes' local and world
                    // positions coincide.
                    transform.position = Vector3.zero;
                }

                // Collects Boundary components on this object and its active children.
                Boundary[] _boundaries = GetComponentsInChildren<Boundary>();

                foreach (Boundary boundary in _boundaries)
                {
                    // The Contains check keeps the list free of duplicates. Entries added by hand
                    // are kept too.
                    if (!boundaries.Contains(boundary))
                    {
                        boundaries.Add(boundary);
                    }
                }

                // This is how we remove the nulls.

                bool removed;
                // Removing inside foreach breaks the enumerator, so the scan restarts after every
                // removal. Unity's == null also matches destroyed components.
                do
                {

                    removed = false;
                    foreach (Boundary boundary in boundaries)
                    {
                        if (boundary == null)
                        {
                            boundaries.Remove(boundary);
                            removed = true;
                            break;
                        }
                    }

                } while (removed);

            }

        } // End of Update ()


    } // End of Class "BoundaryBuilder"

} // End of Namespace
