/*
 * Each turn method returns a new enumerator of its fullest form (FormularioDefensaGenerator,
 * timerSkills, Magia), so each call runs on its own. The fb class pairs the component with enumerator state that is kept separately for
 * each enumeration.
 */
using Boo.Lang;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.UI;

[Serializable]
public partial class PlayerArena : MonoBehaviour
{
	public IEnumerator Def()
	{
		// A new object is built on every call, so each call returns a separate enumerator.
		return new PlayerArena.FormularioDefensaGenerator(this).GetEnumerator();
	}

	public IEnumerator Atq()
	{
		return timerSkills();
	}

	public IEnumerator Mag()
	{
		return Magia();
	}

	public void Main()
	{
	}
	
	[Serializable]
	internal sealed partial class fb : GenericGenerator<object>
	{
		internal PlayerArena yw;
		
		public fb(PlayerArena self_)
		{
			yw = self_;
		}
		
		public override IEnumerator<object> GetEnumerator()
		{
			// Passes the stored component to a new fc, so each enumeration gets its own yx and yz
			// fields.
			return new PlayerArena.fb.fc(yw);
		}
		
		[Serializable]
		internal sealed partial class fc : GenericGeneratorEnumerator<object>, IEnumerator
		{
			internal string[] yx;
			
			internal int yz;
			
			internal PlayerArena za;
			
			public fc(PlayerArena self_)
			{
				za = self_;
			}

			// Runs Ver(), the fullest form of this generator, as a nested coroutine.
			public override bool MoveNext()
			{
				if (_state == 0)
					return Yield(2, za.Ver());
				YieldDefault(1);
				return false;
			}
		}
		
	}
}
