using UnityEngine;

namespace WeldeRo
{
    // Allows a boolean variable to appear in the inspector read-only.
    public class ReadOnlyInInspectorAttribute : PropertyAttribute { }

    // Used to hide user-defined variables from inspector, since there is no way to access sub-
    // containers via the inspector.
    public class InvisibleInInspectorAttribute : PropertyAttribute { }

    // The two LessThan and GreaterThan attributes are for limiting the input of 
    // a variable via the inspector. This gets around the fact that Unity's Slider
    // cannot be used on an integer (as well as those that would use integers).

    public class GreaterThanIntAttribute : PropertyAttribute
    {

        /// <summary>
        /// The attribute only stores the bound and the inclusive flag for whatever reads it, and
        /// checks nothing itself.
        /// </summary>
        public int greaterThanInteger;
        public bool inclusive;

        public GreaterThanIntAttribute(int greaterThanInteger, bool inclusive)
        {
            this.greaterThanInteger = greaterThanInteger;
            this.inclusive = inclusive;
        }

    } // End GreaterThanIntAttribute

    /// <summary>
    /// Float counterpart of GreaterThanIntAttribute with the same two fields.
    /// </summary>
    public class GreaterThanFloatAttribute : PropertyAttribute
    {

        public float greaterThanFloat;
        public bool inclusive;

        public GreaterThanFloatAttribute(float greaterThanFloat, bool inclusive)
        {
            this.greaterThanFloat = greaterThanFloat;
            this.inclusive = inclusive;
        }
    } // End GreaterThanFloatAttribute

    /// <summary>
    /// Upper-bound counterpart for integers. It stores the bound and flag only.
    /// </summary>
    public class LessThanIntAttribute : PropertyAttribute
    {

        public int lessThanInteger;
        public bool inclusive;

        public LessThanIntAttribute(int lessThanInteger, bool inclusive)
        {
            this.lessThanInteger = lessThanInteger;
            this.inclusive = inclusive;
        }

    } // End LessThanIntAttribute

    /// <summary>
    /// Upper-bound counterpart for floats. It stores the bound and flag only.
    /// </summary>
    public class LessThanFloatAttribute : PropertyAttribute
    {

        public float lessThanFloat;
        public bool inclusive;

        public LessThanFloatAttribute(float lessThanFloat, bool inclusive)
        {
            this.lessThanFloat = lessThanFloat;
            this.inclusive = inclusive;
        }

    } // End LessThanFloatAttribute
}
