/*
 * Lets any thread queue delegates with their arguments and runs them later inside Unity's Update.
 * The QueueEvent overloads append to _queuedEvents under _queueLock, and each Update moves that
 * batch into _executingEvents under the same lock, then invokes the entries in order outside the
 * lock. Instance is set by the first Init call.
 */
namespace RentaBex.Common.Plugin.Manager.Event
{
	using System;
	using System.Collections.Generic;
	using RentaBex.Common.Plugin.Utils;
	using UnityEngine;
	
	public class EventManager : MonoBehaviour, IEventManager
	{
		public static IEventManager Instance;
		
		private object _queueLock = new object();
		private List<Tuple<Delegate, object>> _queuedEvents = new List<Tuple<Delegate, object>>();
		private List<Tuple<Delegate, object>> _executingEvents = new List<Tuple<Delegate, object>>();
		
		public void Init()
		{
			if (Instance == null)
			{
				Instance = this;
			}
		}

		
		public void QueueEvent(Action action)
		{
			lock (_queueLock)
			{
				_queuedEvents.Add(new Tuple<Delegate, object>(action, null));
			}
		}
		
		public void QueueEvent<T>(Action<T> action, T parameter)
		{
			lock (_queueLock)
			{
				_queuedEvents.Add(new Tuple<Delegate, object>(action, parameter));
			}
		}
		
		public void QueueEvent<T1,T2>(Action<T1, T2> action, T1 parameter1, T2 parameter2)
		{
			lock(_queueLock)
			{
				// Two arguments are packed into an object array, which Update unpacks because the
				// delegate takes more than one parameter.
				_queuedEvents.Add(new Tuple<Delegate, object>(action, new object[] { parameter1, parameter2}));
			}
		}
		
		// This is a MonoBehaviour using the Update function to 
		// enable queueing from other threads.
		void Update ()
		{
			MoveQueuedEventsToExecuting();			
			
			while (_executingEvents.Count > 0)
			{
				Tuple<Delegate, object> item = _executingEvents[0];
				_executingEvents.RemoveAt(0);
				
				try
				{
					// The parameter count tells a one-parameter action whose argument is an array
					// or null, such as Action<int[]> given null, apart from a packed pair, and
					// sends it to the single-argument branch.
					int paramCount = item.Item1.GetType().GetMethod("Invoke").GetParameters().Length;
					if (item.Item2 != null && item.Item2 is Array && paramCount != 1)
					{
						Array parameters = item.Item2 as Array;
						if (parameters.Length == 2)
						{
							item.Item1.DynamicInvoke(new object[] {parameters.GetValue(0), parameters.GetValue(1)});
						}
						else if (parameters.Length == 3)
						{
							item.Item1.DynamicInvoke(new object[] {parameters.GetValue(0), parameters.GetValue(1), parameters.GetValue(2)});
						}
					}
					else if (item.Item2 != null || paramCount == 1)
					{
						item.Item1.DynamicInvoke(new object[] {item.Item2});
					}
					else
					{
						item.Item1.DynamicInvoke(new object[]{});
					}
				}
				catch
				{
					// The failing method's name is logged before rethrowing; any later items stay
					// in _executingEvents and run on the next Update.
					Debug.Log(item.Item1.Method.Name);
					throw;
				}
			}
		}
		
		
		private void MoveQueuedEventsToExecuting()
		{
			lock (_queueLock)
			{
				while (_queuedEvents.Count > 0)
				{
					_executingEvents.Add(_queuedEvents[0]);
					_queuedEvents.RemoveAt(0);
				}
			}
		}
	}
}
