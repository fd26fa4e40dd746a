using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Zenrolia.Collections;
using Zenrolia.Logger;
using Zenrolia.Robotics.Collections;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>
	/// Provides helper methods that work with <see cref="Value"/> types.
	/// </summary>
	public static class ValueHelper
	{
		/// <summary>
		/// The maximum number of elements in a
		/// <see cref="Collection"/>.
		/// </summary>
                /// <value>A <see cref="System.Int32"/> value indicating the
		/// maximum number of elements.</value>
		public const int MAX_NUM_ELEMENTS = 10000;

		/// <summary>
		/// The maximum collection weight.
		/// </summary>
                /// <value>A <see cref="System.Int32"/> value indicating the
		/// maximum collection weight.</value>
		public const int MAX_WEIGHT = 3000;

		/// <summary>
		/// Used to parse a value path "library:value[index]": group 1 is the value, 2 the index and 3
		/// the library.
		/// </summary>
		static readonly Regex indexParser = new Regex (@"^\s*(?:(?<3>[^:\[\]]+):)?(?<1>[^:\[\]]+?)\s*(?:\[\s*(?<2>[^\]]*?)\s*\])?\s*$");

		/// <summary>
		/// Regex used to parse path expressions.
		/// </summary>
		static readonly Regex sm_parser = new Regex (@"^\s*(?<id>[^.,;:+\-\\/\[\]\(\)\{\}\s]+)\s*(\[\s*(?<index>[^\]]*?)\s*\])?\s*(\.(?<path>.+))?$");

		/// <summary>
		/// Array collections take comma-separated integer indexes, and every index must parse and
		/// exist. Hashtable collections take a key in double quotes, and the quotes are stripped
		/// before lookup. Any other collection kind never yields a value.
		/// </summary>
		static bool tryParseIndexCore (Collection x_collection, string index, out Value x_value)
		{
			if (x_collection == null)
				throw new ArgumentNullException ("x_collection");

			if (index == null)
				throw new ArgumentNullException ("index");

			x_value = null;

			// A name without brackets stands for its first element, for example "p" for "p[0]".
			if (index.Length == 0)
				index = "0";

			ArrayCollection l_array = x_collection as ArrayCollection;

			if (l_array != null)
			{
				List<int> l_indexes = new List<int> ();

				if (tryParseIndexes (index, ',', l_indexes) &&
					l_array.containsKey (l_indexes.ToArray ()))
				{
					x_value = l_array [l_indexes.ToArray ()];
				}
			}
			else
			{
				HashtableCollection l_hash = x_collection as HashtableCollection;

				if (l_hash != null &&
					index.StartsWith ("\"") &&
					index.EndsWith ("\""))
				{
					// For example, the index "\"home\"" looks up the key home.
					string l_id = index.Remove (index.Length - 1, 1).Remove (0, 1);

					if (l_hash.ContainsKey (l_id))
					{
						x_value = l_hash [l_id];
					}
				}
			}

			return x_value != null;
		}

		/// <summary>
		/// Resolves "id&lt;index&gt;.field..." against a keyed set of collections, recursing into
		/// structure fields for each ".field" step. When x_structType is given, the id must name a
		/// collection of that type, or a structure collection that is followed by a field path. The
		/// value found at the end must also be of that type.
		/// </summary>
		static bool tryParseIdCore<T> (
			RoboticsType x_structType,
			ObservableKeyedCollection<string, T> x_collections,
			string path,
			out Value x_value)
			where T : ICollectionProvider
		{
			if (x_collections == null)
				throw new ArgumentNullException ("x_collections");

			if (path == null)
				throw new ArgumentNullException ("path");

			x_value = null;

			Match l_match = sm_parser.Match (path);

			if (!l_match.Success)
				return false;

			string l_id = l_match.Groups ["id"].Value;
			string l_index = l_match.Groups ["index"].Value;
			string l_field = l_match.Groups ["path"].Value;

			// The type check is skipped for structure collections with a trailing path, because
			// the requested type may only appear deeper in the path.
			if (!x_collections.Contains (l_id) ||
				(x_structType != null &&
				!ReferenceEquals (x_collections [l_id].collection.type, x_structType) &&
				!(x_collections [l_id].collection.type is StructType && l_field.Length > 0)))
			{
				// id is wrong
				return false;
			}

			Value l_value;

			if (!tryParseIndexCore (x_collections [l_id].collection, l_index, out l_value))
			{
				// index is wrong
				return false;
			}

			if (l_field.Length == 0)
			{
				if (x_structType != null && !ReferenceEquals (l_value.Type, x_structType))
				{
					// structType is wrong
					return false;
				}

				x_value = l_value;
				return true;
			}

			// A field path can only continue through a structure value. Any other value with a
			// trailing path fails.
			if (l_value.Type is StructType)
			{
				return tryParseIdCore (
						x_structType,
						((VALStructure)l_value).fields,
						l_field,
						out x_value);
			}

			return false;
		}

		/// <summary>
		/// Tries to retrieve the path of a value in a collection.
		/// </summary>
		/// <param name="x_collection">The collection that is expected to
		/// contain the value.</param>
		/// <param name="x_value">The value, which key we are trying to locate.
		/// </param>
		/// <param name="x_path">The path to the value.</param>
		/// <returns>
		/// <c>true</c> if the value is found, in which case x_path contains the
		/// value path; <c>false</c> otherwise.
		/// </returns>
                static bool tryGetValuePathCore (Collection x_collection, Value x_value, ref string x_path)
		{
			if (x_collection == null)
				throw new ArgumentNullException ("x_collection");

			if (x_value == null)
				throw new ArgumentNullException ("x_value");

			if (x_path == null)
				throw new ArgumentNullException ("x_path");

			bool l_found = false;

			if (ReferenceEquals (x_collection.type, x_value.Type))
			{
				string l_key;

				l_found = tryGetKey (x_collection, x_value, out l_key);

				if (l_found)
				{
					x_path = x_path + "[" + l_key + "]";
				}
			}
			else if (x_collection.type is StructType)
			{
				foreach (VALStructure l_externStructure in x_collection)
				{
					string l_path;

					// The element key comes from the same key format that tryParseIndexCore reads
					// back.
					tryGetKey (x_collection, l_externStructure, out l_path);

					foreach (Field field in l_externStructure.fields)
					{
						string l_pathLevel2 = string.Format (CultureInfo.InvariantCulture, "{0}[{1}].{2}", x_path, l_path, field.name);

						l_found = tryGetValuePathCore (field.collection, x_value, ref l_pathLevel2);

						if (l_found)
						{
							x_path = l_pathLevel2;
						}

						if (l_found)
							break;
					}

					if (l_found)
						break;
				}
			}

		        return l_found;
		}

		/// <summary>
		/// A root value is named by its own name. Any other value is searched only in data whose
		/// type matches or is a structure, with the path prefixed by "$" and the data name.
		/// </summary>
		static bool tryGetValuePathDB (IEnumerable<GlobalData> x_database, Value x_value, out string x_path)
		{
			if (x_database == null)
				throw new ArgumentNullException ("x_database");

			if (x_value == null)
				throw new ArgumentNullException ("x_value");
			bool found = false;

			x_path = x_value is IRoot ? ((IRoot)x_value).Name : string.Empty;
			if(x_path.Length > 0)
				found = true;

			if (!found)
			{
				foreach (GlobalData l_data in x_database.Where (_data => ReferenceEquals (_data.collection.type, x_value.Type) || _data.collection.type is StructType))
				{
					string l_path = string.Format (CultureInfo.InvariantCulture, "${0}", l_data.name);
				        found = tryGetValuePathCore (l_data.collection, x_value, ref l_path);

					if (found)
					{
					      x_path = l_path;
					}

					if (found)
						break;
				}
			}

			return found;
		}

		/// <summary>
		/// The search order is roots, then the application database, then each library's database.
		/// A library hit is prefixed "library:", for example "lib:$pts[1]".
		/// </summary>
		static bool tryGetValuePath (VALApplication application, Value x_value, out string x_path)
		{
			if (application == null)
				throw new ArgumentNullException ("application");

			if (x_value == null)
				throw new ArgumentNullException ("x_value");

			bool found = false;

			x_path = x_value is IRoot ? ((IRoot)x_value).Name : string.Empty;
				
			if (x_path.Length > 0)
				found = true;
			if(!found && application.database != null)
			   found = tryGetValuePathDB (application.database, x_value, out x_path);

			if (!found)
			{
				foreach (VALLibrary l_library in application.libraries)
				{
					VALApplication l_application = null;

					if (l_library.tryGetApplication (out l_application) && l_application.database != null)
					{
                        found = tryGetValuePathDB(
						    l_library.application.database,
						    x_value,
						    out x_path);

						if (found)
						{
							x_path = l_library.name + ":" + x_path;
						}

						if (found)
							break;
					}
				}
			}

			return found;
		}

		/// <summary>
		/// This returns the wrapper that stands in the library's data for a value owned by another
		/// application. An existing wrapper is found by reference to its original value, so each
		/// original has at most one wrapper. Fathers get an ExternFather, which a monitor removes
		/// once it has no children. When the data is missing, a warning is logged, the database is
		/// marked modified, and null is returned.
		/// </summary>
		static Value localizeValue (VALLibrary library, Value x_value)
		{
			if (x_value == null)
				throw new ArgumentNullException ("value");

			ValueIdentifier l_identifier = (ValueIdentifier)x_value.Identifier;

			Value l_external = null;

			ExternData l_data;

			if (library.TryGetData (l_identifier.data.name, out l_data))
			{
                l_external = l_data.values.FirstOrDefault (_value => ReferenceEquals (((IExternValue)_value).originalValue, x_value));

				if (l_external == null)
				{
                    if (x_value is Father)
                    {
                        l_external = new ExternFather(library, (Father)x_value);

                        AddFatherMonitor.create (l_data.valuesCore, (ExternFather)l_external);
                    }
                    else
                    {
                        l_external = new ExternValue(library, x_value);
                    }

					l_data.valuesCore.Add (l_external);
				}
			}
			else
			{
				string l_warning = TranslationManager.Translate ("Unable to retrieve external values for data {0}:{1}", library.name, x_value.Identifier.Name);

				LoggerHelper.log (SeverityType.WARNING, l_warning);

				library.libraries.Application.database.markAsModified ();
			}

			return l_external;
		}

        /// <summary>
		/// Extracts the ios from collection.
		/// </summary>
		/// <param name="collection">Collection.</param>
		/// <param name="dios">Dios.</param>
		/// <param name="aios">Aios.</param>
		public static void ExtractIOs (Collection collection, List<DioV1> dios, List<AioV1> aios)
		{
			// A null collection adds nothing, but the output lists are still required.
			if (dios == null)
				throw new ArgumentNullException ("dios");

			if (aios == null)
				throw new ArgumentNullException ("aios");

			if (collection == null)
				return;

			// Only points with a non-empty PhysicalLink are collected. Tools contribute their
			// gripper as a digital point, and structures are searched field by field.
			if (collection.type is DioV1Type)
				dios.AddRange (collection.Cast<DioV1> ().Where (_dio => !string.IsNullOrEmpty (_dio.PhysicalLink)));
			else if (collection.type is ToolV1Type)
				dios.AddRange (collection.Cast<ToolV1> ().Where (_tool => !string.IsNullOrEmpty (_tool.Gripper.PhysicalLink)).Select (_dio => _dio.Gripper));
			else if (collection.type is AioV1Type)
				aios.AddRange (collection.Cast<AioV1> ().Where (_aio => !string.IsNullOrEmpty (_aio.PhysicalLink)));
			else if (collection.type is StructType)
				foreach (Field f in collection.Cast<VALStructure> ().SelectMany (_struct => _struct.fields))
					ExtractIOs (f.collection, dios, aios);
		}

		/// <summary>
		/// Converts a List{TYPE} to a string.
		/// </summary>
		/// <typeparam name="TYPE">The item type.</typeparam>
                /// <param name="x_list">The list of items to convert.</param>
                /// <param name="x_sep">The character to use as a separator.</param>
                /// <param name="x_convert">The function that convert an item
                /// into a string</param>
		/// <returns>A serialized version of the list.</returns>
		public static string ListToString<TYPE> (IEnumerable<TYPE> x_list, char x_sep, Converter<TYPE, string> x_convert)
		{
			// For example, the list [1, 2] with ',' gives "1,2".
			return string.Join (x_sep.ToString (), Array.ConvertAll (x_list.ToArray (), x_convert));
		}

		/// <summary>
		/// Converts a string to an IList{TYPE}.
		/// </summary>
		/// <typeparam name="TYPE">The item type.</typeparam>
                /// <param name="x_source">The source string.</param>
                /// <param name="x_sep">The characters to use as a
                /// separator.</param>
                /// <param name="x_convert">The function to use to convert
                /// each subsring into an item.</param>
		/// <returns>A list of parsed items.</returns>
		public static IList<TYPE> StringToList<TYPE> (this string x_source, char x_sep, Converter<string, TYPE> x_convert)
		{
			// An empty source still yields one item, converted from the empty string.
			return Array.ConvertAll (x_source.Split (x_sep), x_convert).ToList ();
		}

		/// <summary>
		/// Tries to parse index expressions.
		/// </summary>
                /// <param name="x_source">The source.</param>
                /// <param name="x_sep">The index separator.</param>
                /// <param name="x_indexes">Found indexes if this method
                /// returns <c>true</c>.</param>
		/// <returns>
		/// <c>true</c> if the indexes are found; <c>false</c> otherwise.
		/// </returns>
		static bool tryParseIndexes (string x_source, char x_sep, IList<int> x_indexes)
		{
			// Parsing stops at the first part that is not an integer. Indexes parsed before that
			// part stay in x_indexes.
			bool ok = true;
			string[] l_strIndexes = x_source.Split (x_sep);

			for (int l_index = 0; l_index < l_strIndexes.Length && ok; ++l_index)
			{
			    int parsed;
			    if (int.TryParse (l_strIndexes [l_index], out parsed))
			    {
				    x_indexes.Add (parsed);
			    }
			    else
				    ok = false;
			}

			return ok;
		}

	    internal static bool tryGetValue (IEnumerable<IRoot> roots,
	        RoboticsType x_valueType, Database x_database, string x_id, out Value x_value)
	    {
	        if(x_database == null)
	            throw new ArgumentNullException(nameof(x_database));
	        
	        x_value = null;

	        if (string.IsNullOrEmpty (x_id)) return false;

	        // Roots are matched by exact name and take precedence over database entries with the
	        // same id.
	        IRoot l_root = roots != null ? roots.FirstOrDefault (_root => _root.Name == x_id) : null;

	        if (l_root != null)
	        {
	            x_value = (Value)l_root;
	            return true;
	        }

	        return tryParseIdCore<GlobalData> (x_valueType, x_database, x_id, out x_value);
	    }

	    /// <summary>
	    /// Tries to retrieve a value from its string identifier.
	    /// </summary>
	    /// <param name="x_roots">The root values (optional).</param>
	    /// <param name="x_valueType">The value type (optional).</param>
	    /// <param name="x_app">The owner application.</param>
	    /// <param name="x_id">The name of the value.</param>
	    /// <param name="x_value">The retrieved value.</param>
	    /// <returns>
	    /// <c>true</c> if the value is found; <c>false</c> otherwise.
	    /// </returns>
	    public static bool tryGetValue (IEnumerable<IRoot> x_roots,
			RoboticsType x_valueType, VALApplication x_app, string x_id, out Value x_value)
		{
			if (x_app == null)
				throw new ArgumentNullException ("x_app");

			if (x_id == null)
				throw new ArgumentNullException ("x_id");

			bool ok = false;

			x_value = null;

			if (string.IsNullOrEmpty (x_id)) return ok;

			// The text before the first ':' names a library. A ':' at position 0 leaves no library
			// name, so the whole id is looked up locally.
			int start = x_id.IndexOf (':');
			string primary = start > 0 ? x_id.Substring (0, start) : string.Empty;

			if (primary.Length > 0)
			{
				string secondary = x_id.Substring (start + 1);

				if (!x_app.libraries.Contains (primary))
					return ok;
			
				VALLibrary library = x_app.libraries.GetByName (primary);

				VALApplication l_application;

				library.tryGetApplication (out l_application);

				Database l_db = l_application != null ? l_application.database : null;

				if (l_db == null)
					return ok;

				ok = tryGetValue (x_roots, x_valueType, l_db, secondary, out x_value);

				if (!ok)
					return ok;

				// A value found in a library is replaced by its local wrapper. A missing wrapper
				// makes the lookup fail.
				x_value = localizeValue (library, x_value);

				ok = x_value != null;
			}
			else
			{
                ok = tryGetValue(
				x_roots,
				x_valueType, x_app.database, x_id, out x_value
				);
			}

			return ok;
		}
		
		/// <summary>
		/// This uses the same "library:id" convention as tryGetValue. It returns the library's own
		/// collection, with no local wrapper.
		/// </summary>
		public static bool TryGetCollection (VALApplication application, string id, out Collection collection)
		{
			if (application == null)
				throw new ArgumentNullException ("x_app");

			if (id == null)
				throw new ArgumentNullException ("id");

			collection = null;

			if (string.IsNullOrEmpty (id)) return false;

			int l_start = id.IndexOf (':');
			string l_primary = l_start > 0 ? id.Substring (0, l_start) : string.Empty;

			if (string.IsNullOrEmpty (l_primary))
			    return tryGetCollection (application.database, id, out collection);
			else
			{
				string l_secondary = id.Substring (l_start + 1);

				if (! application.libraries.Contains (l_primary))
					return false;
			
				VALLibrary l_library = application.libraries.GetByName (l_primary);

				VALApplication l_application;

				l_library.tryGetApplication (out l_application);

				Database l_db = l_application != null ? l_application.database : null;

				if (l_db != null)
					tryGetCollection (l_db, l_secondary, out collection);
			}

            return collection != null;
		}

		static bool tryGetCollection (Database database, string id, out Collection collection)
		{
			if (database == null)
				throw new ArgumentNullException ("database");

			if (id == null)
				throw new ArgumentNullException ("id");

            collection = null;

            // An exact data name is tried before parsing, so names the path regex would split
            // still resolve.
            if (database.Contains(id))
            {
                collection = database[id].collection;
            }
            else
            {
				Match match = sm_parser.Match (id);

				if (match.Success)
				{
					string l_id = match.Groups ["id"].Value;
					string l_index = match.Groups ["index"].Value;
					string l_path = match.Groups ["path"].Value;

					Value l_value;

					if (database.Contains (l_id) && tryParseIndexCore(database[l_id].collection, l_index, out l_value))
					{
						// A trailing path is followed only through structure values. An index
						// without a path gives no collection.
						if (l_path.Length > 0 && l_value.Type is StructType)
						{
							tryGetCollection ((VALStructure)l_value, l_path, out collection);
						}
					}
				}
			}

            return collection != null;
		}

		/// <summary>
		/// An exact field name is tried first. Otherwise the path is parsed as
		/// "field&lt;index&gt;.rest", and a bare field name returns the field's whole collection.
		/// </summary>
		static bool tryGetCollection (VALStructure x_value, string path, out Collection x_collection)
		{
			x_collection = null;
            
			if(x_value.fields.Contains(path))
			{
                x_collection = x_value.fields[path].collection;
			}
			else
			{
				Match l_match = sm_parser.Match (path);

				if (l_match.Success)
				{
					string l_id = l_match.Groups ["id"].Value;
					string l_index = l_match.Groups ["index"].Value;
					string l_path = l_match.Groups ["path"].Value;

					if (x_value.fields.Contains (l_id))
					{
						Collection l_collection = x_value.fields [l_id].collection;

						if (string.IsNullOrEmpty (l_path))
						{
							x_collection = l_collection;
						}
						else
						{
							Value l_subValue;

							if (tryParseIndexCore (l_collection, l_index, out l_subValue))
							{
								if (l_subValue.Type is StructType)
								{
									tryGetCollection ((VALStructure)l_subValue, l_path, out x_collection);
								}
							}
						}
					}
				}
			}

            return x_collection != null;
		}

		/// <summary>
		/// Tries to retrieve the key of a value in a collection.
		/// </summary>
		/// <param name="x_collection">The collection that is expected to
		/// contain the value.</param>
		/// <param name="x_value">The value, which key we are trying to locate.
		/// </param>
		/// <param name="x_key">The key of the value.</param>
		/// <returns>
		/// <c>true</c> if the value is found, in which case x_key contains the
		/// value key; <c>false</c> otherwise.
		/// </returns>
		public static bool tryGetKey (Collection x_collection, Value x_value, out string x_key)
		{
			// Array keys are comma-joined indexes, for example "0,2". Hashtable keys are quoted,
			// for example "\"home\"". Both forms are what tryParseIndexCore accepts.
			if (x_collection == null)
				throw new ArgumentNullException ("x_collection");

			if (x_value == null)
				throw new ArgumentNullException ("x_value");

			string key = null;

			if (x_collection.Contains (x_value))
			{
				ArrayCollection l_array = x_collection as ArrayCollection;

				if (l_array != null)
				{
					key = ListToString (l_array.indexOf (x_value), ',', _index => _index.ToString (CultureInfo.InvariantCulture));
				}
				else
				{
					key = string.Format (CultureInfo.InvariantCulture, "\"{0}\"", ((HashtableCollection)x_collection).GetKey (x_value));
				}
			}

			x_key = key;

			return x_key != null;
		}

		/// <summary>
		/// Sets the father of a <see cref="Child"/> without creating reference
		/// loops.
		/// </summary>
		/// <param name="x_child">Child instance.</param>
		/// <param name="x_father">New father.</param>
		public static void setFather (this Child x_child, Father x_father)
		{
			// A father from another application is swapped for its wrapper in the matching
			// library, so the child links to a value of its own application. If no library links
			// that application, the father is kept as is. If localizeValue returns null, the child
			// gets a null father.
			if (x_father != null)
			{
				IIdentifier l_identifier = x_child.Identifier;

				if (l_identifier != null)
				{
					ValueIdentifier l_valueIdentifier;

					if ((l_valueIdentifier = x_father.Identifier as ValueIdentifier) != null &&
						l_valueIdentifier.Application != x_child.Identifier.Application &&
						x_child.Identifier.Application != null)
					{
						VALLibrary l_library = getLibrary (x_child.Identifier.Application.libraries, l_valueIdentifier.Application);

						if (l_library != null)
							x_father = localizeValue (l_library, x_father) as Father;
					}
				}
			}

			x_child.Father = x_father;
		}

		/// <summary>
		/// Sets the father of all the children.
		/// </summary>
		/// <param name="x_collection">Collection source.</param>
		/// <param name="x_father">Father.</param>
		public static void setFather (this Collection x_collection, Father x_father)
		{
			// The children are copied first so the collection can change while fathers are set.
			setFather (x_collection, x_father, x_collection.Cast<Child> ().ToArray ());
		}

		/// <summary>
		/// Sets the father of all the children.
		/// </summary>
		/// <param name="x_collection">Collection source.</param>
		/// <param name="x_father">Father.</param>
		/// <param name="x_children">Child.</param>
		public static void setFather (this Collection x_collection, Father x_father, IList<Child> x_children)
		{
			if (x_father != null)
			{
				ValueIdentifier l_valueIdentifier;
				VALApplication l_application;

				// This applies the same cross-application swap as the single-child overload, based
				// on the collection's application.
				if ((l_valueIdentifier = x_father.Identifier as ValueIdentifier) != null &&
					(l_application = x_collection.identifier.Application) != null &&
					l_valueIdentifier.Application != l_application)
				{
					VALLibrary l_library = getLibrary (l_application.libraries, l_valueIdentifier.Application);

					if (l_library != null)
						x_father = localizeValue (l_library, x_father) as Father;
				}
			}

			((IGeometricCollection)x_collection).SetFather (x_father, x_children);
		}

		internal static VALLibrary getLibrary (IEnumerable<VALLibrary> x_libraries, VALApplication x_application)
		{
			return x_libraries.Where (_library => _library.tryGetApplication (out var app) && app == x_application).FirstOrDefault ();
		}

		internal static void saveFather (DataSerializationContextV0 x_context, string x_name, string x_valueName, string x_indexName, string x_value, Value x_otherValue)
		{
			if (x_context == null)
				throw new ArgumentNullException ("x_context");

			// With no explicit value, the path of x_otherValue is computed and stored instead.
			string l_value = x_value == null ? string.Empty : x_value;

			if (l_value.Length == 0 && x_context.application != null && x_otherValue != null)
				tryGetValuePath (x_context.application, x_otherValue, out l_value);

			// When the text does not match indexParser, every group is empty, so the attributes
			// are written empty.
			Match l_match = indexParser.Match (l_value);

			string l_valClean = l_match.Groups[1].Value;
			string l_indClean = l_match.Groups[2].Success && l_match.Groups[2].Value.Length > 0 ? l_match.Groups[2].Value : string.Empty;
			string l_valLib = l_match.Groups[3].Success ? l_match.Groups[3].Value : string.Empty;

			if (!l_indClean.ToCharArray().All(_char => (_char >= '0' && _char <= '9') || _char == ','))
			{
				LoggerHelper.log (SeverityType.WARNING, string.Format(CultureInfo.InvariantCulture,
					"Cannot save a dirty index [{0}]: only digits and ',' are allowed", l_valClean));
				
				l_valLib = string.Empty; l_valClean = string.Empty; l_indClean = ",";
			}
			
			// Generate a new data in the XML
			var l_current = x_context.current;

			// Three attributes are written, in the order library, value and index. loadIdentifier
			// reads them back by the same names.
			l_current.Add(
				new XAttribute (x_name, l_valLib),
				new XAttribute (x_valueName, l_valClean),
				new XAttribute (x_indexName, l_indClean)
			);
		}

		internal static void loadIdentifier (DataDeserializationContextV0 x_context, string x_name, string x_valueName, string x_indexName, out string x_value)
		{
			if (x_context == null)
				throw new ArgumentNullException ("return");

			if (x_name == null)
				throw new ArgumentNullException ("x_name");

			if (x_valueName == null)
				throw new ArgumentNullException ("x_valueName");

			if (x_indexName == null)
				throw new ArgumentNullException ("x_indexName");

			x_value = string.Empty;

			XAttribute l_link = x_context.current.Attribute (x_name);
			XAttribute l_valueAttribute = x_context.current.Attribute (x_valueName);
			XAttribute l_dirtyIndex = x_context.current.Attribute (x_indexName);

			// This rebuilds "library:value[index]". For example, attributes L, p and 2 give
			// "L:p[2]". A value without an index is kept as it is, and a missing value leaves
			// only the library prefix.
			x_value = x_value + (l_link != null && l_link.Value.Length > 0 ? l_link.Value + ":" : string.Empty);

			if (l_valueAttribute != null && l_valueAttribute.Value.Length > 0)
			{
				x_value = x_value + l_valueAttribute.Value;

				if (l_dirtyIndex != null && l_dirtyIndex.Value.Length > 0)
					x_value = x_value + "[" + l_dirtyIndex.Value + "]";
			}
		}

		/// <summary>
		/// Removes an external father from its owning values once it has no
		/// children left.
		/// </summary>
		class AddFatherMonitor : IDisposable
		{
			IList<Value> m_values;
			ExternFather m_father;
			bool m_disposed;

			AddFatherMonitor (IList<Value> x_values, ExternFather x_father)
			{
				m_values = x_values;
				m_father = x_father;

				((INotifyPropertyChanged)x_father.Children).PropertyChanged += onChildrenPropertyChanged;
			}

			/// <summary>
			/// Creates a monitor for a new external father.
			/// </summary>
			/// <param name="x_values">The owning values.</param>
			/// <param name="x_father">The new father.</param>
			/// <returns>The monitor. Dispose it to release the father.</returns>
			public static IDisposable create (IList<Value> x_values, ExternFather x_father)
			{
				return new AddFatherMonitor (x_values, x_father);
			}

			void onChildrenPropertyChanged (object sender, PropertyChangedEventArgs e)
			{
				// The father is released only when this property change reports no children left.
				if (e.PropertyName == "Count" && m_father.Children.Count == 0)
					release ();
			}

			void release ()
			{
				// m_father is cleared on release, so later calls do nothing.
				if (m_father == null)
					return;

				((INotifyPropertyChanged)m_father.Children).PropertyChanged -= onChildrenPropertyChanged;

				// The father is removed from the owning values before it is destroyed. The fields
				// are then cleared so the values and father can be collected.
				m_values.Remove (m_father);
				m_father.Destroy ();

				m_values = null;
				m_father = null;
			}

			~AddFatherMonitor ()
			{
				Dispose (false);
			}

			public void Dispose ()
			{
				Dispose (true);
				GC.SuppressFinalize (this);
			}

			protected virtual void Dispose (bool x_disposing)
			{
				// Finalization never releases, because it runs with x_disposing false. Only an
				// explicit Dispose or the last child leaving removes the father.
				if (!m_disposed && x_disposing)
					release ();

				m_disposed = true;
			}
		}
	}
}
