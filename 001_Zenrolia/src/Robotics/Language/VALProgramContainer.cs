/*
 * Represents one program file on disk, identified by its full path, together with the programs it
 * holds. The private program list sets each program's Container while the program is in the list
 * and clears it on removal. The container is itself linked weakly to a
 * ValProgramContainerCollection, whose Application supplies the save context used by Save. SaveAs
 * picks a serializer from Splat's service locator according to the format. Equality and hashing
 * use the full path, ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Splat;
using Zenrolia.Robotics.Language.Serialization;
using ReactiveUI;
using System.Reactive.Linq;
using DynamicData;
using DynamicData.Binding;

namespace Zenrolia.Robotics.Language
{
    [Serializable()]
    [DebuggerDisplay("FullPath = {FullPath}, Program Count = {Programs.Count}")]
    public class VALProgramContainer : ReactiveObject
    {
        /// <summary>
        /// This class never appends or checks this extension on FullPath.
        /// </summary>
        public const string ProgramContainerExtension = ".pgx";

        /// <summary>
        /// Weak back-reference, assigned only by ValProgramContainerCollection as the container is
        /// added or removed.
        /// </summary>
        private WeakReference m_refContainers;

        private bool m_isModified;
        /// <summary>
        /// The programs array may be empty but not null, and a call that passes no programs gets an
        /// empty array.
        /// </summary>
        public VALProgramContainer(string fullPath, params VALProgram[] programs)
        {
            if (null == fullPath)
            {
                throw new ArgumentNullException(nameof(fullPath));
            }

            if (null == programs)
            {
                throw new ArgumentNullException(nameof(programs));
            }

            // GetFullPath resolves a relative path against the current directory, so "a.pgx" and
            // its absolute form compare equal. It throws on a malformed path.
            FullPath = Path.GetFullPath(fullPath);
            Programs = new PrivateProgramCollection(this, programs);
            // Adding, removing or replacing a program, or changing one, its parameters or its
            // locals, marks the container modified; the programs it starts with do not.
            watch(Programs).Merge(Programs.ToObservableChangeSet().MergeMany(p => watch(p.Parameters).Merge(watch(p.Locals))))
                           .Subscribe(_ => IsModified = true);
        }

        /// <summary>
        /// Emits on each change of the list and on each property change of an item in it.
        /// </summary>
        private static IObservable<object> watch<T>(ObservableCollection<T> items) where T : class, INotifyPropertyChanged
            => items.ObserveCollectionChanges().Select(e => (object) e).Merge(items.ToObservableChangeSet().WhenAnyPropertyChanged());

        public string FullPath { get; }

        /// <summary>
        /// Null when the container is in no collection, or when that collection is not tied to an
        /// application.
        /// </summary>
        public VALApplication Application => Containers?.Application;

        internal ValProgramContainerCollection Containers
        {
            get => m_refContainers?.Target as ValProgramContainerCollection;
            set
            {
                // A container can join a collection only while it is detached. Attaching it to a
                // second collection without first setting null throws, whereas setting null is
                // always allowed.
                if (null != Containers && null != value)
                    throw new NotSupportedException($"Program container is already in a {nameof(ValProgramContainerCollection)}.");

                m_refContainers = new WeakReference(value);
            }
        }
        public ObservableCollection<VALProgram> Programs { get; }

        public bool IsModified
        {
            get => m_isModified;
            set => this.RaiseAndSetIfChanged(ref m_isModified, value);
        }

        /// <summary>
        /// Needs a container that belongs to a collection tied to an application, because
        /// Application is dereferenced. IsModified is cleared only after the write returns, so an
        /// exception leaves it set.
        /// </summary>
        public void Save()
        {
            internalSave(Application.applicationFactory.programSaveContext);
            IsModified = false;
        }

        /// <summary>
        /// Writes to fullPath without changing FullPath. FinalVersion uses the V0 serializer and
        /// VERSION1 the V1 serializer, and any other format throws with a translated message. The
        /// serializer is looked up on every call.
        /// </summary>
        public void SaveAs(string fullPath, ProgramSaveContext context)
        {
            switch (context.Format)
            {
                case ProgramFormat.FinalVersion:
                    {
                        FileApplicationFactory.programSerializer<IPgxSerializerV0>().Save(this, fullPath, context.Encoding);
                        break;
                    }
                case ProgramFormat.VERSION1:
                    {
                        FileApplicationFactory.programSerializer<IPgxSerializerV1>().Save(this, fullPath, context.Encoding);
                        break;
                    }
                default:
                    throw new NotSupportedException(TranslationManager.Translate(LanguageString.LS_CANT_SAVE_PROGRAM_INVALID_CONTEXT, context.Format));
            }
        }

        internal void internalSave(ProgramSaveContext saveContext)
            => SaveAs(FullPath, saveContext);

        /// <summary>
        /// Lowercasing makes paths that differ only in letter case hash alike, matching the
        /// case-insensitive Equals.
        /// </summary>
        public override int GetHashCode()
            => FullPath.ToLowerInvariant()
                .GetHashCode();

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            if (obj is VALProgramContainer container)
                return string.Equals(container.FullPath, this.FullPath, StringComparison.OrdinalIgnoreCase);

            return false;
        }

        public static bool operator ==(VALProgramContainer pc1, VALProgramContainer pc2)
        {
            if (ReferenceEquals(pc1, pc2))
                return true;

            // The casts to object use reference comparison with null, which avoids calling this
            // operator recursively.
            if ((object)pc1 == null || (object)pc2 == null)
                return false;

            return string.Equals(pc1.FullPath, pc2.FullPath, StringComparison.OrdinalIgnoreCase);
        }

        public static bool operator !=(VALProgramContainer pc1, VALProgramContainer pc2)
            => !(pc1 == pc2);

        /// <summary>
        /// Holds its container weakly for the same reason VALProgram does, so the program list does
        /// not keep the container alive.
        /// </summary>
        private class PrivateProgramCollection : ObservableCollection<VALProgram>
        {
            private readonly WeakReference m_refContainer;

            public VALProgramContainer Container => m_refContainer?.Target as VALProgramContainer;

            public PrivateProgramCollection(VALProgramContainer container, IEnumerable<VALProgram> programs = null)
            {
                if (null == container)
                    throw new ArgumentNullException(nameof(container));

                programs = programs ?? new VALProgram[0];
                m_refContainer = new WeakReference(container);
                foreach (var item in programs)
                    Add(item);
            }

            protected override void InsertItem(int index, VALProgram item)
            {
                // The program is linked before it enters the list, so CollectionChanged handlers
                // already see its Container. Any previous container's list is not touched.
                item.Container = Container;
                base.InsertItem(index, item);
            }

            protected override void ClearItems()
            {
                // A snapshot is taken first because the base call empties the list, and the
                // programs are unlinked afterwards.
                var containerProgram = this.ToList();
                base.ClearItems();
                foreach (var program in containerProgram)
                    program.Container = null;
            }

            protected override void RemoveItem(int index)
            {
                var program = this[index];
                base.RemoveItem(index);
                program.Container = null;
            }

            protected override void SetItem(int index, VALProgram item)
            {
                // The outgoing program is read before its slot is overwritten and unlinked only
                // after the new one is stored.
                var removedProgram = this[index];

                item.Container = Container;
                base.SetItem(index, item);
                if (!ReferenceEquals(removedProgram, item))
                    removedProgram.Container = null;
            }
        }
    }
}
