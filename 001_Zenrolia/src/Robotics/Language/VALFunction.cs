using System;
using System.Collections.Generic;

namespace Zenrolia.Robotics.Language {
	[Serializable]
	public class VALFunction {
		private string m_name;
		private List<VALPrototype> m_prototypes;

		public VALFunction(string x_name) {
			m_name = x_name;
			m_prototypes = new List<VALPrototype>();
		}

		public string name {
			get {
				return m_name;
			}
			set {
				m_name = value;
			}
		}

		/// <summary>
		/// The live list is returned; callers add prototypes to it directly.
		/// </summary>
		public IList<VALPrototype> interfaces => m_prototypes;
	}
}
