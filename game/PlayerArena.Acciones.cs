/*
 * Each turn method returns a new enumerator of its fullest form (FormularioDefensaGenerator,
 * timerSkills, Magia), so each call runs on its own. The VerGenerator class pairs the component with enumerator state that is kept separately for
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
	internal sealed partial class VerGenerator : GenericGenerator<object>
	{
		internal PlayerArena self;
		
		public VerGenerator(PlayerArena self_)
		{
			self = self_;
		}
		
		public override IEnumerator<object> GetEnumerator()
		{
			// Passes the stored component to a new Enumerator, so each enumeration gets its own textSplit
			// and i fields.
			return new PlayerArena.VerGenerator.Enumerator(self);
		}
		
		[Serializable]
		internal sealed partial class Enumerator : GenericGeneratorEnumerator<object>, IEnumerator
		{
			internal string[] textSplit;
			
			internal int i;
			
			internal PlayerArena self;
			
			public Enumerator(PlayerArena self_)
			{
				self = self_;
			}

			// Runs Ver(), the fullest form of this generator, as a nested coroutine.
			public override bool MoveNext()
			{
				if (_state == 0)
					return Yield(2, self.Ver());
				YieldDefault(1);
				return false;
			}
		}
		
	}
}
