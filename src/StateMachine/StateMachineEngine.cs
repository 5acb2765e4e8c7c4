using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace StateMachine
{
	/// <summary>
	/// Runs the states of a StateMachineBehaviour: its methods named State_Enter, _Exit, _Update,
	/// _LateUpdate and _FixedUpdate. An Enter or Exit that returns IEnumerator runs as a coroutine.
	/// </summary>
	public class StateMachineEngine : MonoBehaviour {
		
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		
		private StateMachineBehaviour component;
		private Dictionary<Enum, StateMapping> stateLookup;
		// A blank mapping until the first ChangeState, so GetState is null and the hooks do nothing.
		private StateMapping currentState = new StateMapping(null);
		
		public static void DoNothing()
		{
		}
		
		public static IEnumerator DoNothingCoroutine()
		{
			yield break;
		}
		
		public void Initialize<T>(StateMachineBehaviour component)
		{
			this.component = component;
			stateLookup = new Dictionary<Enum, StateMapping>();
			Type type = component.GetType();
			
			foreach(Enum state in Enum.GetValues(typeof(T)))
			{
				StateMapping mapping = new StateMapping(state);
				mapping.Enter = Routine(type.GetMethod(state + "_Enter", Flags), mapping.Enter);
				mapping.Exit = Routine(type.GetMethod(state + "_Exit", Flags), mapping.Exit);
				mapping.Update = Hook(type.GetMethod(state + "_Update", Flags), mapping.Update);
				mapping.LateUpdate = Hook(type.GetMethod(state + "_LateUpdate", Flags), mapping.LateUpdate);
				mapping.FixedUpdate = Hook(type.GetMethod(state + "_FixedUpdate", Flags), mapping.FixedUpdate);
				stateLookup[state] = mapping;
			}
		}
		
		Action Hook(MethodInfo method, Action none)
		{
			return method == null ? none : (Action)Delegate.CreateDelegate(typeof(Action), component, method);
		}
		
		// A void method is wrapped to return null, and so runs at once rather than as a coroutine.
		Func<IEnumerator> Routine(MethodInfo method, Func<IEnumerator> none)
		{
			if(method == null)
				return none;
			if(method.ReturnType == typeof(IEnumerator))
				return (Func<IEnumerator>)Delegate.CreateDelegate(typeof(Func<IEnumerator>), component, method);
			
			Action action = Hook(method, null);
			return () => { action(); return null; };
		}
		
		public void ChangeState(Enum newState)
		{
			Run(currentState.Exit);
			currentState = stateLookup[newState];
			Run(currentState.Enter);
		}
		
		void Run(Func<IEnumerator> hook)
		{
			IEnumerator routine = hook();
			if(routine != null)
				component.StartCoroutine(routine);
		}
		
		public Enum GetState()
		{
			return currentState.state;
		}
		
		void Update()
		{
			currentState.Update();
		}
		
		void LateUpdate()
		{
			currentState.LateUpdate();
		}
		
		void FixedUpdate()
		{
			currentState.FixedUpdate();
		}
	}
}
