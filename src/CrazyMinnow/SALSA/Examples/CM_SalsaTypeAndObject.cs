/*
 * Pairs a GameObject with an int-backed tag saying whether its SALSA setup is 2D (0) or 3D (1).
 */
using UnityEngine;

namespace CrazyMinnow.SALSA.Examples
{
    public class CM_SalsaTypeAndObject
    {
        public GameObject salsaGameObject;
        public SalsaTypeOf salsaType;

        public enum SalsaTypeOf : int
        {
            Salsa2D = 0,
            Salsa3D = 1
        }
    }
}
