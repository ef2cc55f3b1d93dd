using System;
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The scenes and resources that the game loads, built in code: the objects that the scripts look
	/// up by name or tag, with the components they get from them; art is a blank placeholder.
	/// </summary>
	public static partial class Scenes
	{
		public const string First = "intro";

		public static void Register()
		{
			Engine.RegisterScene("intro", Intro);
			Engine.RegisterScene("menu", Menu);
			Engine.RegisterResource("Audio/intro", () => new AudioClip("intro", 3));
			MenuResources();
			RegisterLevels();
		}

		// Building blocks

		static GameObject Obj(string name, Transform parent, params Type[] components)
		{
			GameObject g = new GameObject(name, components);
			if (parent != null) g.transform.SetParent(parent, false);
			return g;
		}

		static T Add<T>(string name, Transform parent) where T : Component
		{
			return Obj(name, parent, typeof(T)).GetComponent<T>();
		}

		/// <summary>A view of the menu: hidden until MenuMaster opens it.</summary>
		static T View<T>(string name, Transform master) where T : MenuView
		{
			GameObject g = Obj(name, master, typeof(T), typeof(UIPanel));
			g.SetActive(false);
			return g.GetComponent<T>();
		}

		static UILabel Label(string name, Transform parent, string text = "")
		{
			UILabel l = Add<UILabel>(name, parent);
			l.text = text;
			return l;
		}

		static UIButton Button(string name, Transform parent, string caption)
		{
			UIButton b = Add<UIButton>(name, parent);
			Label("Label", b.transform, caption);
			return b;
		}

		static UISlider Slider(string name, Transform parent, MonoBehaviour listener = null, string method = null)
		{
			UISlider s = Add<UISlider>(name, parent);
			if (listener != null) s.onChange.Add(new EventDelegate(listener, method));
			return s;
		}

		static AudioSource Sound(GameObject g, string resource)
		{
			AudioSource a = g.AddComponent<AudioSource>();
			a.clip = (AudioClip)Resources.Load(resource);
			return a;
		}

		static MenuMaster Master(string firstView)
		{
			MenuMaster m = Obj("MenuMaster", null, typeof(MenuMaster)).GetComponent<MenuMaster>();
			m.FirstView = firstView;
			return m;
		}
	}
}
