/*
 * A FrameLayout subclass with no behaviour of its own; its constructors only forward to the base,
 * so it can be created in code, from layout XML with attributes and style, or from an existing
 * Java handle.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Runtime;

namespace FlyOutMenu
{
	public class FlyOutContainer : FrameLayout
	{
		public FlyOutContainer (Context context) : base (context)
		{

		}

		public FlyOutContainer(Context context, IAttributeSet attrs) : base (context, attrs)
		{

		}

		public FlyOutContainer(Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{

		}

		protected FlyOutContainer(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{

		}
	}
}
