// Stand-in for the Unity engine: the copying behind Object.Instantiate.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	static class Cloner {
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		public static GameObject Clone (GameObject original) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CopyHierarchy(original, map);
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component source && source is not Transform) {
					CopyFields(source, (Component)pair.Value, map);
				}
			}
			return clone;
		}

		static GameObject CopyHierarchy (GameObject original, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.SetActive(original.activeSelf);
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components) {
				if (component is Transform) {
					continue;
				}
				Component added = (Component)Activator.CreateInstance(component.GetType(), true);
				added.gameObject = copy;
				added.name = component.name;
				copy.components.Add(added);
				map[component] = added;
			}
			foreach (Transform child in original.transform.children) {
				GameObject childCopy = CopyHierarchy(child.gameObject, map);
				childCopy.transform.Attach(copy.transform);
			}
			return copy;
		}

		/// <summary>
		/// Copies every field below the engine's own bookkeeping, re-pointing references into the
		/// original hierarchy; each renderer gets its own material.
		/// </summary>
		static void CopyFields (Component source, Component target, Dictionary<Object, Object> map) {
			for (Type type = source.GetType(); type != typeof(Component); type = type.BaseType) {
				if (type == typeof(MonoBehaviour)) {
					continue;
				}
				// Copies private and non-serialized fields as well, whereas Unity's Instantiate
				// copies only serialized fields and leaves the rest at the values a new component
				// starts with.
				foreach (FieldInfo field in type.GetFields(Fields)) {
					field.SetValue(target, Remap(field.GetValue(source), map));
				}
			}
		}

		static object Remap (object value, Dictionary<Object, Object> map) {
			if (value is Material material) {
				return new Material { color = material.color };
			}
			if (value is Object obj && map.TryGetValue(obj, out Object mapped)) {
				return mapped;
			}
			if (value is Array array) {
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) {
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				}
				return copy;
			}
			return value;
		}
	}
}
