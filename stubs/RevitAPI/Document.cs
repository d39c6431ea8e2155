// Stand-in for Revit 2011's API (RevitAPI.dll): the document, its settings, element collectors and transactions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class Document
    {
        internal readonly List<Element> elements = new List<Element>();
        internal readonly List<ElementId> selection = new List<ElementId>();
        private readonly string title;
        private readonly Settings settings;

        internal Document(string title)
        {
            this.title = title;
            settings = new Settings(this);
        }

        /// <summary>Reads a model file (see ModelLoader).</summary>
        internal static Document Load(string path)
        {
            return ModelLoader.Load(path);
        }

        public string Title { get { return title; } }
        public Settings Settings { get { return settings; } }

        /// <summary>The element with that id, or null.</summary>
        public Element get_Element(ElementId id)
        {
            return id == null ? null : elements.Find(e => e.Id.Equals(id));
        }
    }

    public class Settings
    {
        private readonly Categories categories;
        private readonly Materials materials;

        internal Settings(Document document)
        {
            categories = new Categories();
            materials = new Materials(document);
        }

        public Categories Categories { get { return categories; } }
        public Materials Materials { get { return materials; } }
    }

    public class Categories
    {
        internal readonly List<Category> categories = new List<Category>();

        internal Categories() { }

        /// <summary>The category that stands for the built-in one, or null.</summary>
        public Category get_Item(BuiltInCategory category)
        {
            return categories.Find(c => c.builtIn == category);
        }

        internal Category Find(ElementId id)
        {
            return categories.Find(c => c.Id.Equals(id));
        }
    }

    /// <summary>Holds the indexer, so that Materials can also have a get_Item method.</summary>
    public class MaterialSet
    {
        internal readonly Document document;

        internal MaterialSet(Document document)
        {
            this.document = document;
        }

        /// <summary>The material with that id, or null.</summary>
        public Material this[ElementId id]
        {
            get { return document.get_Element(id) as Material; }
        }
    }

    public class Materials : MaterialSet
    {
        internal Materials(Document document) : base(document) { }

        public Material get_Item(ElementId id)
        {
            return this[id];
        }
    }

    /// <summary>
    /// Starts with every element of the document; each filter narrows it in place and returns
    /// the collector itself.
    /// </summary>
    public class FilteredElementCollector : IEnumerable<Element>
    {
        private List<Element> elements;

        public FilteredElementCollector(Document document)
        {
            elements = new List<Element>(document.elements);
        }

        /// <summary>Keeps the elements that are instances of the type (or of a subclass).</summary>
        public FilteredElementCollector OfClass(Type type)
        {
            elements = elements.FindAll(e => type.IsInstanceOfType(e));
            return this;
        }

        public FilteredElementCollector OfCategory(BuiltInCategory category)
        {
            elements = elements.FindAll(e => e.Category != null && e.Category.builtIn == category);
            return this;
        }

        /// <summary>Adds the other collector's elements that this one lacks.</summary>
        public FilteredElementCollector UnionWith(FilteredElementCollector other)
        {
            foreach (Element e in other.elements)
                if (!elements.Contains(e))
                    elements.Add(e);
            return this;
        }

        public IEnumerator<Element> GetEnumerator() { return elements.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Changes nothing: the stand-in's model is never modified.</summary>
    public class Transaction
    {
        public Transaction(Document document, string name) { }

        public void Start() { }

        public void Commit() { }
    }
}
