using UnityEngine;

namespace WeldeRo
{

    /// <summary>
    /// A boundary kept by the BoundaryBuilder, with the colours it is drawn in.
    /// </summary>
    public class Boundary : MonoBehaviour
    {

        public Color boundaryColour;
        public Color nodeColour;

    } // End of Class "Boundary"

} // End of Namespace
