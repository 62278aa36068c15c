// Stand-in for the Unity player loop (UnityEngine): frames, messages, Invoke, Destroy and
// Instantiate. Not Unity's API: the host (example/) calls Reset and Step.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Invocation
		{
			public MonoBehaviour m_cTarget;
			public string m_strMethod;
			public double m_dNext;
			public float m_fRate;
			public bool m_bCancelled;
		}

		const BindingFlags ALL_INSTANCE = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static List<Component> m_lstComponents = new List<Component>();
		static List<Invocation> m_lstInvokes = new List<Invocation>();
		static List<(Object, double)> m_lstDestroys = new List<(Object, double)>();
		static double m_dTime;

		/// <summary>
		/// Sounds, music changes, vibrations and boards shown since the host last cleared the list.
		/// </summary>
		public static List<string> m_lstReports = new List<string>();

		static List<(FieldInfo, object)> m_lstFirstValues;

		/// <summary>
		/// A new run of the game: every static field of these assemblies and of the stand-ins goes
		/// back to the value it had at the first reset, and the scene is empty.
		/// </summary>
		public static void Reset(params Assembly[] arrGame)
		{
			if (m_lstFirstValues == null)
			{
				m_lstFirstValues = arrGame.Append(typeof(Engine).Assembly)
					.SelectMany(a => a.GetTypes())
					.Where(t => !t.ContainsGenericParameters && t != typeof(Engine))
					.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					.Where(f => !f.IsLiteral && !f.IsInitOnly)
					.Select(f => (f, f.GetValue(null)))
					.ToList();
			}
			foreach ((FieldInfo, object) first in m_lstFirstValues)
			{
				first.Item1.SetValue(null, first.Item2);
			}
			Physics2D.m_setIgnored = new HashSet<(int, int)>();
			m_lstComponents = new List<Component>();
			m_lstInvokes = new List<Invocation>();
			m_lstDestroys = new List<(Object, double)>();
			m_lstReports = new List<string>();
			m_dTime = 0.0;
		}

		public static void Report(string strWhat)
		{
			m_lstReports.Add(strWhat);
		}

		/// <summary>
		/// One frame of 1/60 s: Awake, Start, physics, the host's input, Update, Invoke, animation,
		/// then the destroys that are due.
		/// </summary>
		public static void Step(Action actInput = null, Touch[] arrTouches = null)
		{
			float fDelta = Time.timeScale / 60.0f;
			m_dTime += fDelta;
			Input.touches = arrTouches ?? new Touch[0];

			m_lstComponents.RemoveAll(c => c.m_bDestroyed);
			List<Component> lstFrame = new List<Component>(m_lstComponents);
			List<MonoBehaviour> lstBehaviours = lstFrame.OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in lstBehaviours.Where(b => !b.m_bAwake && b.gameObject.activeInHierarchy))
			{
				b.m_bAwake = true;
				Call(b, "Awake");
			}
			foreach (MonoBehaviour b in lstBehaviours.Where(b => b.m_bAwake && !b.m_bStarted && IsLive(b)))
			{
				b.m_bStarted = true;
				Call(b, "Start");
			}

			if (fDelta > 0.0f)
			{
				List<Collider2D> lstColliders = lstFrame.OfType<Collider2D>().ToList();
				foreach (Rigidbody2D rb in lstFrame.OfType<Rigidbody2D>())
				{
					rb.Step(fDelta, lstColliders);
				}
			}

			try
			{
				actInput?.Invoke();
			}
			catch (Exception e)
			{
				Log_Exception(e);
			}

			foreach (MonoBehaviour b in lstBehaviours.Where(b => b.m_bStarted))
			{
				if (IsLive(b))
				{
					Call(b, "Update");
				}
			}

			if (fDelta > 0.0f)
			{
				Run_Invokes();
				foreach (Animator ani in lstFrame.OfType<Animator>())
				{
					if (IsLive(ani))
					{
						ani.Step(fDelta);
					}
				}
			}

			foreach ((Object, double) d in m_lstDestroys.Where(d => d.Item2 <= m_dTime + 1e-6).ToList())
			{
				m_lstDestroys.Remove(d);
				Kill(d.Item1);
			}
			Input.touches = new Touch[0];
		}

		internal static bool IsLive(Behaviour b)
		{
			return !b.m_bDestroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static void Register(Component c)
		{
			m_lstComponents.Add(c);
		}

		internal static IEnumerable<T> Live<T>() where T : Behaviour
		{
			return m_lstComponents.OfType<T>().Where(IsLive);
		}

		/// <summary>
		/// Calls a message by name, at any access level, as Unity does. A text argument is converted
		/// to the parameter's type. An exception, or an argument that does not fit, is logged and the
		/// frame goes on.
		/// </summary>
		internal static bool Call(MonoBehaviour b, string strMethod, params object[] arrArgs)
		{
			MethodInfo m = null;
			for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				m = t.GetMethods(ALL_INSTANCE).FirstOrDefault(x => x.Name == strMethod && x.GetParameters().Length == arrArgs.Length);
			}
			if (m == null)
			{
				return false;
			}
			try
			{
				ParameterInfo[] arrParams = m.GetParameters();
				m.Invoke(b, arrArgs.Select((a, i) => a is string && arrParams[i].ParameterType != typeof(string)
					? Convert.ChangeType(a, arrParams[i].ParameterType, CultureInfo.InvariantCulture) : a).ToArray());
			}
			catch (Exception e)
			{
				Log_Exception(e);
			}
			return true;
		}

		static void Log_Exception(Exception e)
		{
			Debug.Log(e is TargetInvocationException ? e.InnerException : e);
		}

		/// <summary>
		/// Like Unity's SendMessage: every behaviour on the object that has the method gets it.
		/// </summary>
		public static void Send(GameObject go, string strMethod, params object[] arrArgs)
		{
			bool bReceived = false;
			foreach (MonoBehaviour b in go.m_lstComponents.OfType<MonoBehaviour>().ToList())
			{
				bReceived |= Call(b, strMethod, arrArgs);
			}
			if (!bReceived)
			{
				Debug.Log("SendMessage " + strMethod + " has no receiver!");
			}
		}

		#region Invoke
		internal static void Req_Invoke(MonoBehaviour b, string strMethod, float fDelay, float fRate)
		{
			m_lstInvokes.Add(new Invocation { m_cTarget = b, m_strMethod = strMethod, m_dNext = m_dTime + fDelay, m_fRate = fRate });
		}

		internal static void Req_CancelInvoke(MonoBehaviour b, string strMethod)
		{
			foreach (Invocation inv in m_lstInvokes.Where(i => i.m_cTarget == b && (strMethod == null || i.m_strMethod == strMethod)))
			{
				inv.m_bCancelled = true;
			}
		}

		/// <summary>
		/// Runs on scaled time, also for inactive objects, never for destroyed ones; a repeating
		/// call fires at most once a frame.
		/// </summary>
		static void Run_Invokes()
		{
			m_lstInvokes.RemoveAll(i => i.m_bCancelled || i.m_cTarget.m_bDestroyed);
			foreach (Invocation inv in m_lstInvokes.Where(i => i.m_dNext <= m_dTime + 1e-6).OrderBy(i => i.m_dNext).ToList())
			{
				if (inv.m_bCancelled || inv.m_cTarget.m_bDestroyed)
				{
					continue;
				}
				if (inv.m_fRate < 0.0f)
				{
					inv.m_bCancelled = true;
				}
				else
				{
					inv.m_dNext = Math.Max(inv.m_dNext + inv.m_fRate, m_dTime);
				}
				Call(inv.m_cTarget, inv.m_strMethod);
			}
		}
		#endregion

		#region Destroy
		/// <summary>
		/// A negative time destroys at the end of the current frame.
		/// </summary>
		internal static void Req_Destroy(Object obj, float fTime)
		{
			if (!(obj is null))
			{
				m_lstDestroys.Add((obj, fTime < 0.0f ? double.MinValue : m_dTime + fTime));
			}
		}

		static void Kill(Object obj)
		{
			if (obj.m_bDestroyed)
			{
				return;
			}
			obj.m_bDestroyed = true;
			if (obj is GameObject go)
			{
				foreach (Transform t in go.transform.m_lstChildren.ToList())
				{
					Kill(t.gameObject);
				}
				go.transform.m_tParent?.m_lstChildren.Remove(go.transform);
				foreach (Component c in go.m_lstComponents)
				{
					c.m_bDestroyed = true;
				}
			}
			else if (obj is Component c)
			{
				c.gameObject.m_lstComponents.Remove(c);
			}
		}
		#endregion

		#region Instantiate
		/// <summary>
		/// Clones the whole hierarchy. References into the original hierarchy point at the matching
		/// clones; the clone has no parent and keeps the original's world position.
		/// </summary>
		internal static Object Clone(Object original)
		{
			GameObject goSource = original is Component c ? c.gameObject : (GameObject)original;
			Dictionary<Object, Object> dicMap = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject goClone = Copy_Tree(goSource, null, dicMap);
			goClone.name = goSource.name + "(Clone)";
			goClone.transform.localPosition = goSource.transform.position;

			foreach (KeyValuePair<Object, Object> pair in dicMap.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
			{
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
				{
					if (t == typeof(MonoBehaviour))
					{
						continue;
					}
					foreach (FieldInfo f in t.GetFields(ALL_INSTANCE))
					{
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), dicMap));
					}
				}
			}
			return dicMap[original];
		}

		static GameObject Copy_Tree(GameObject goSource, Transform tParent, Dictionary<Object, Object> dicMap)
		{
			GameObject go = new GameObject(goSource.name) { tag = goSource.tag, layer = goSource.layer, m_bActive = goSource.m_bActive };
			dicMap[goSource] = go;
			dicMap[goSource.transform] = go.transform;
			go.transform.m_tParent = tParent;
			tParent?.m_lstChildren.Add(go.transform);
			go.transform.localPosition = goSource.transform.localPosition;
			go.transform.localScale = goSource.transform.localScale;

			foreach (Component c in goSource.m_lstComponents.Where(c => !(c is Transform)))
			{
				Component cNew = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(cNew);
				dicMap[c] = cNew;
			}
			foreach (Transform t in goSource.transform.m_lstChildren)
			{
				Copy_Tree(t.gameObject, go.transform, dicMap);
			}
			return go;
		}

		static object Remap(object value, Dictionary<Object, Object> dicMap)
		{
			if (value is Object obj)
			{
				return dicMap.TryGetValue(obj, out Object objClone) ? objClone : obj;
			}
			if (value is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
			{
				Array arrClone = (Array)arr.Clone();
				for (int i = 0; i < arr.Length; i++)
				{
					arrClone.SetValue(Remap(arr.GetValue(i), dicMap), i);
				}
				return arrClone;
			}
			return value;
		}
		#endregion
	}
}
