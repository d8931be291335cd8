/*
 * Keeps the name TorsaNexConsts bound to the same Java class; it inherits every TorsaNex constant,
 * and its private constructor blocks instances and subclasses.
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
    [Obsolete ("Use the 'TorsaNex' type. This type will be removed in a future release.")]
    [Register("com/bridetor/torsanex/interfaces/TorsaNex", DoNotGenerateAcw = true)]
    public abstract class TorsaNexConsts : TorsaNex
    {

        private TorsaNexConsts() : base()
        {
        }
    }
}
