/*
 * Abstract base that gives subclasses one hook for reporting caught exceptions.
 */
using System;
namespace TorroMex.Rentera.Rc.Core.Manager
{
	public abstract class BaseLogManager
    {
		public abstract void LogError(Exception ex);
    }
}
