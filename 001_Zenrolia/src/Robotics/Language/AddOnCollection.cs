using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Zenrolia.Robotics.Language
{
	/// <summary>	Language add-ons collection. </summary>
	[Serializable]
	public class AddOnCollection : ObservableCollection<IVALLanguageAddon>
	{
		private readonly ICollection<VALFunction> m_functions;
		/// <summary>	Add-ons collection constructor. </summary>
		/// <param name="x_functions"></param>
		public AddOnCollection(ICollection<VALFunction> x_functions)
		{
			this.m_functions = x_functions;
		}

		/// <summary>	Add a range of add-ons. </summary>
		/// <param name="x_collection"></param>
		public void AddRange(IEnumerable<IVALLanguageAddon> x_collection)
		{
			foreach (IVALLanguageAddon item in x_collection)
			{
				this.Add(item);
			}
		}

		/// <summary>	Insert an item to the collection. </summary>
		/// <param name="x_index"></param>
		/// <param name="x_addOn"></param>
		protected override void InsertItem(int x_index, IVALLanguageAddon x_addOn)
		{
			this.MergeAddOnFunctions(x_addOn);
			base.InsertItem(x_index, x_addOn);
		}
		/// <summary>	Clear collection. </summary>
		protected override void ClearItems()
		{
			this.m_functions.Clear();
			base.ClearItems();
		}
		/// <summary>	Remove an item at a specific index. </summary>
		/// <param name="index"></param>
		protected override void RemoveItem(int index)
		{
			this.UnmergeAddOnFunctions(base[index]);
			base.RemoveItem(index);
		}

		/// <summary>	Merges the add on functions. </summary>
		/// <param name="addon"></param>
		private void MergeAddOnFunctions(IVALLanguageAddon addon)
		{
			foreach (VALFunction addonFunction in addon.functions.Values)
			{
				if (!this.m_functions.Any((VALFunction f) => f.name == addonFunction.name))
				{
					// The language holds a function of its own, so the prototypes that another
					// add-on merges into it never reach this add-on's function.
					VALFunction function = new VALFunction(addonFunction.name);
					foreach (VALPrototype prototype in addonFunction.interfaces)
					{
						function.interfaces.Add(prototype);
					}
					this.m_functions.Add(function);
				}
				else
				{
					VALFunction existingFunction = this.m_functions.First((VALFunction f) => f.name == addonFunction.name);
					foreach (VALPrototype prototype in addonFunction.interfaces)
					{
						bool found = false;
						foreach (VALPrototype existingPrototype in existingFunction.interfaces)
						{
							found = prototype.Equals(existingPrototype);
							if (found)
							{
								break;
							}
						}
						if (!found)
						{
							existingFunction.interfaces.Add(prototype);
						}
					}
				}
			}
		}

		/// <summary>	Remove Add-ons functions from the collection. </summary>
		/// <param name="addon">The add-on.</param>
		private void UnmergeAddOnFunctions(IVALLanguageAddon addon)
		{
			foreach (VALFunction addonActualFunction in addon.functions.Values)
			{
				VALFunction existingFunction = this.m_functions.FirstOrDefault((VALFunction f) => f.name == addonActualFunction.name);
				if (existingFunction != null)
				{
					// Remove the set of function prototypes added by the current add-on.
					foreach (VALPrototype prototype in addonActualFunction.interfaces.ToList())
					{
						existingFunction.interfaces.Remove(prototype);
					}
					// If there is no more function prototypes then remove the entire Add-on function.
					if (existingFunction.interfaces.Count == 0)
					{
						m_functions.Remove(existingFunction);
					}
				}
			}
		}

		/// <summary>	Sets the item at a specific index. </summary>
		/// <param name="index"></param>
		/// <param name="item"></param>
		protected override void SetItem(int index, IVALLanguageAddon item)
		{
			this.UnmergeAddOnFunctions(base[index]);
			this.MergeAddOnFunctions(item);
			base.SetItem(index, item);
		}
	}
}
