/*
 * Builds one shared catalog of polyhedron types, created on first use. It walks the namespaces and
 * types that PolyhedraUtils reports and wraps each type in a PolyhedronEntry, then exposes
 * categories, entries, and lookups by name or by type. Categories are numbered from 1 in the order
 * they are found, and "All" is inserted at index 0 after filling, so an entry's Category number
 * equals its index in Categories. Every public read takes the same lock, and array results are new
 * arrays. Entries sort by name through PolyhedraUtils.StrCmpLogicalW and count as equal when their
 * names match, ignoring case.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using PolyhedraCommon.Library;

#endregion

namespace PolyhedraCommon.Library
{
    public class PolyhedronTable
    {
        /// <summary>
        /// Guards both lists; FillCollection and every public read take it.
        /// </summary>
        private readonly object m_locker;
        /// <summary>
        /// Holds the entries from all namespaces; they are sorted by name once filling ends.
        /// </summary>
        private readonly List<PolyhedronEntry> m_items;
        /// <summary>
        /// Index 0 is "All" and index n is the category whose entries carry Category n.
        /// </summary>
        private readonly List<string> m_categories;
        private static PolyhedronTable g_polyhedron_table;

        /// <summary>
        /// Private, so the only instance comes through ThePolyhedronTable; the lists are filled
        /// here and no shown member changes them afterwards.
        /// </summary>
        private PolyhedronTable()
        {
            m_locker = new object();
            m_categories = new List<string>();
            m_items = new List<PolyhedronEntry>();
            FillCollection();
        }

        /// <summary>
        /// Builds and fills the table on first access and returns that same instance on later
        /// calls.
        /// </summary>
        public static PolyhedronTable ThePolyhedronTable =>
            g_polyhedron_table ?? (g_polyhedron_table = new PolyhedronTable());

        private void FillCollection()
        {
            lock (m_locker)
            {
                // Namespace names that are null or empty are skipped.
                foreach (var namespaceName in PolyhedraUtils.Namespaces())
                {
                    if (!string.IsNullOrEmpty(namespaceName))
                    {
                        // Count the polyhedron types per namespace
                        var last =
                            namespaceName.Split('.').Last();

                        // Counts this namespace's types so that a namespace with none adds no
                        // category.
                        var count = 0;
                        foreach (var type in PolyhedraUtils.Types(namespaceName))
                        {
                            // The number is one more than the categories added so far, which is
                            // this category's index once "All" is inserted at 0. For example, the
                            // third namespace with types gets 3, and Categories[3] later holds its
                            // name.
                            var item = new PolyhedronEntry(m_categories.Count + 1, type);
                            m_items.Add(item);
                            count++;
                        }

                        // The regex puts a space before each capital that is not at a word
                        // boundary, so TruncatedCatalanSolids becomes "Truncated Catalan Solids".
                        if (count > 0)
                        {
                            // Form category name
                            var category_name =
                                Regex.Replace(last, @"(\B[A-Z])", " $1");

                            m_categories.Add(category_name);
                        }
                    }
                }

                // Sorts with PolyhedronEntry.CompareTo, which mixes entries from all categories
                // into one name order instead of grouping them by category.
                m_items.Sort();
                // Inserted only after all numbers are assigned, so every category name moves up
                // one place to line up with its entries' Category values.
                m_categories.Insert(0, "All");
            }
        }

        public string[] Categories
        {
            get
            {
                lock (m_locker)
                {
                    return m_categories.ToArray();
                }
            }
        }

        public PolyhedronEntry[] Entries
        {
            get
            {
                lock (m_locker)
                {
                    return m_items.ToArray();
                }
            }
        }

        /// <summary>
        /// Matches the category name ignoring case. "All" returns every name in sorted order, any
        /// other category filters by its index, and null, empty or unknown input returns an empty
        /// array.
        /// </summary>
        public string[] ItemsByCategory(string category)
        {
            string[] result;
            lock (m_locker)
            {
                var empty = new string[0];
                if (string.IsNullOrEmpty(category))
                    result = empty;
                else
                {
                    var categoryIndex = m_categories.FindIndex(s =>
                        s.Equals(category, StringComparison.OrdinalIgnoreCase));

                    if (categoryIndex < 0 || categoryIndex >= m_categories.Count)
                        result = empty;
                    else
                    {
                        var items = new List<string>();
                        if (categoryIndex == 0) // "All"
                        {
                            foreach (var item in m_items)
                                items.Add(item.Name);

                            result = items.ToArray();
                        }
                        else
                        {
                            var entries = m_items.Where(x => x.Category == categoryIndex).ToArray();
                            if (entries.Length == 0)
                                result = empty;
                            else
                            {
                                items.AddRange(entries.Select(item => item.Name));
                                result = items.ToArray();
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Matches the attribute name ignoring case and returns the first match's Type, or null
        /// when the input is null, empty or not found.
        /// </summary>
        public Type FindByName(string name)
        {
            Type type = null;
            lock (m_locker)
            {
                if (!string.IsNullOrEmpty(name))
                {
                    type = m_items.Where(c =>
                            c.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                        .FirstOrDefault()?.Type;
                }
            }

            return type;
        }

        /// <summary>
        /// Matches the short class name without its namespace, so when two namespaces hold the same
        /// class name, the entry that sorts first wins.
        /// </summary>
        public Type FindByType(string name)
        {
            Type type = null;
            lock (m_locker)
            {
                if (!string.IsNullOrEmpty(name))
                {
                    type = m_items.Where(c =>
                            c.TypeName.Equals(name, StringComparison.OrdinalIgnoreCase))
                        .FirstOrDefault()?.Type;
                }
            }

            return type;
        }
    }

    /// <summary>
    /// Wraps one type with its category number and the name from its PolyhedronAttribute; ordering
    /// and equality both go by that name.
    /// </summary>
    public class PolyhedronEntry : IEquatable<PolyhedronEntry>, IComparable<PolyhedronEntry>
    {
        public PolyhedronEntry(int category, Type type)
        {
            Category = category;
            Type = type;

            // Passing false reads only an attribute declared on the type itself; if the type has
            // none, Name stays null.
            var attribute = type.GetCustomAttribute<PolyhedronAttribute>(false);
            if (null != attribute)
            {
                Name = attribute.Name;
            }
        }

        public int Category { get; }
        public Type Type { get; }
        public string TypeName => Type.Name;
        public string Name { get; }

        #region IComparable<PolyhedronEntry> implementation

        /// <summary>
        /// Compares names with PolyhedraUtils.StrCmpLogicalW; any entry sorts after null.
        /// </summary>
        public int CompareTo(PolyhedronEntry other)
        {
            return null != other
                ? PolyhedraUtils.StrCmpLogicalW(Name, other.Name)
                : 1;
        }

        #endregion

        #region IEquatable<PolyhedronEntry> implementation

        public bool Equals(PolyhedronEntry other)
        {
            return other != null &&
                   Name.Equals(other.Name, StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }
}
