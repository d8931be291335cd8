/*
 * Binds the existing Java class TorsaNex as an abstract managed type whose only members are
 * integer constants, each tied by its Register attribute to the Java field of that upper-case
 * name; no Java wrapper class is generated for it.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Android.Views;
using Java.Lang.Reflect;
using Android.Graphics;

namespace Evsanix.Interfaces
{
    [Register("com/bridetor/torsanex/interfaces/TorsaNex", DoNotGenerateAcw = true)]
    public abstract class TorsaNex : Java.Lang.Object
    {
        [Register("CAMERA_FACING_BACK")]
        public const int CameraFacingBack = 0;

        [Register("CAMERA_FACING_FRONT")]
        public const int CameraFacingFront = 1;

        /// <summary>
        /// Checksum codes run from 0 to 7 but are declared out of numeric order; camera and
        /// orientation codes reuse 0 and 1, so an int alone does not show which group it belongs
        /// to.
        /// </summary>
        [Register("CHECKSUM_MOD_10")]
        public const int ChecksumMod10 = 1;

        [Register("CHECKSUM_MOD_1010")]
        public const int ChecksumMod1010 = 3;

        [Register("CHECKSUM_MOD_103")]
        public const int ChecksumMod103 = 5;

        [Register("CHECKSUM_MOD_11")]
        public const int ChecksumMod11 = 2;

        [Register("CHECKSUM_MOD_1110")]
        public const int ChecksumMod1110 = 4;

        [Register("CHECKSUM_MOD_43")]
        public const int ChecksumMod43 = 7;

        [Register("CHECKSUM_MOD_47")]
        public const int ChecksumMod47 = 6;

        [Register("CHECKSUM_NONE")]
        public const int ChecksumNone = 0;


        [Register("ORIENTATION_LANDSCAPE")]
        public const int OrientationLandscape = 0;

        [Register("ORIENTATION_PORTRAIT")]
        public const int OrientationPortrait = 1;

        internal TorsaNex() : base()
        {
        }
    }
}
