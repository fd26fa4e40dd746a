using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language {
	[Serializable]
	public class VALLanguage : IVALLanguageDefinition {
		/// <summary>
		/// Operator words and boolean literals count as reserved names via IsReservedName but are
		/// not part of keywords.
		/// </summary>
		static readonly string[] Operators = new string[] { "MOD", "AND", "NOT" };
		static readonly string[] BooleanValues = new string[] { "TRUE", "FALSE" };

		private readonly ReadOnlyObservableCollection<VALFunction> m_roFunctions;
		private readonly LanguageVersion m_version;
		private readonly ReadOnlyCollection<string> m_roKeywords;
		private readonly ReadOnlyCollection<CollectionType> m_collectionTypes;
		private readonly ReadOnlyCollection<RoboticsType> m_types;
		private readonly AddOnCollection m_addOns;
		private readonly List<string> m_reservedWords;

		public VALLanguage(LanguageVersion version, VALApplicationFactory appFactory, IList<RoboticsType> types) {
			// v0 is rejected because version comparisons below decide which words exist.
			if(version == LanguageVersion.NONE) {
				throw new ArgumentException(@"Version can not be zero");
			}

			if(appFactory == null) {
				throw new ArgumentNullException(nameof(appFactory));
			}

			if(types == null) {
				throw new ArgumentNullException(nameof(types));
			}

			m_version = version;
			// The same backing collection feeds both the read-only view and the add-on collection,
			// so functions added through addOns show up in functions.
			ObservableCollection<VALFunction> builtins = new ObservableCollection<VALFunction>();
			m_roFunctions = new ReadOnlyObservableCollection<VALFunction>(builtins);
			m_addOns = new AddOnCollection(builtins);
			m_collectionTypes = appFactory.collectionTypes;
			m_types = new ReadOnlyCollection<RoboticsType>(types);

			List<string> keywords = new List<string> {
				"ALIAS",
				"ALTER",
				"APPRO",
				"AT",
				"BREAK",
				"CALL",
				"DELAY",
				"DETACH",
				"DO",
				"DRAW",
				"EXECUTE",
				"FOR",
				"GOTO",
				"GOR",
				"HALT",
				"IF",
				"INERTIA",
				"MOVED",
				"MSG",
				"ON"
			};


				// Reserved words differ from keywords in case ("map", "signal"), and
				// IsReservedName compares case-sensitively.
				m_reservedWords = new List<string> {
					"map",
					"signal",
					"REALS",
					"JOINTS",
					"HTM"
				};

			// Versions are cumulative: v3 gets both ABS and DEFAULT.
			if(m_version >= LanguageVersion.V2) {
				m_reservedWords.Add("ABS");
			}
			if(m_version >= LanguageVersion.V3) {
				keywords.Add("DEFAULT");
			}

			m_roKeywords = new ReadOnlyCollection<string>(keywords);
		}

		#region members
		/// <summary>
		/// Gets the collection of built-in functions.
		/// </summary>
		public ReadOnlyObservableCollection<VALFunction> functions => m_roFunctions;

		/// <summary>
		/// Gets the language version.
		/// </summary>
		/// <value>Language version.</value>
		public LanguageVersion version => m_version;
		/// <summary>
		/// Gets the list of reserved words (VAL keywords), with the keywords of the add-ons.
		/// </summary>
		public ReadOnlyCollection<string> keywords
			=> m_addOns.Count == 0 ? m_roKeywords : new ReadOnlyCollection<string>(m_roKeywords.Concat(m_addOns.SelectMany(a => a.keywords)).Distinct().ToList());

		/// <summary>
		/// Gets the application's list of collection Types.
		/// </summary>
		public ReadOnlyCollection<CollectionType> collectionTypes => m_collectionTypes;
		/// <summary>
		/// Gets the application's list of types
		/// </summary>
		public ReadOnlyCollection<RoboticsType> types => m_types;

		public AddOnCollection addOns => m_addOns;
		#endregion

		/// <summary>
		/// A name is reserved if it matches any keyword (the add-ons' included), operator, reserved word, built-in
		/// function, type name, boolean literal or enum constant; all comparisons are exact and
		/// case-sensitive.
		/// </summary>
		public bool IsReservedName(string name) {
			bool isReserved = keywords.Contains(name) ||
				Operators.Contains(name) ||
				m_reservedWords.Contains(name) ||
				m_roFunctions.Any(a => object.Equals(a.name, name)) ||
				m_types.Any(a => object.Equals(a.Name, name)) ||
				BooleanValues.Contains(name) ||
				m_types.OfType<EnumType>().SelectMany(a => a.Constants).Any(a => object.Equals(a, name));

			return isReserved;
		}
	}
}
