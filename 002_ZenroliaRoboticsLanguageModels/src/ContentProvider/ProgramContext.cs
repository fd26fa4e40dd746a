using System.Collections.Generic;
using System.Linq;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.ContentProvider
{
    /// <summary>
    /// Provide all types which can be used for a program. This includes types of the program itself,
    /// types of the language and types of the application.
    /// </summary>
    public sealed class ProgramContext : IProgramContext, ILanguageContentProvider, IApplicationContentProvider, IProgramContentProvider
    {
        private readonly ILanguageContentProvider m_languageContentProvider;
        private readonly IProgramContentProvider m_programContentProvider;

        public ProgramContext(
            ILanguageContentProvider languageContentProvider,
            IApplicationContentProvider applicationContentProvider,
            IProgramContentProvider programContentProvider)
        {
            m_languageContentProvider = languageContentProvider;
            ApplicationContentProvider = applicationContentProvider;
            m_programContentProvider = programContentProvider;
        }

        /// <summary>
        /// The application id of the <see cref="ApplicationContentProvider"/>
        /// </summary>
        public ValApplicationId Id => ApplicationContentProvider.Id;

        /// <summary>
        /// The parameters of this program.
        /// </summary>
        public IEnumerable<ValParameter> Parameters => m_programContentProvider.Parameters;

        /// <summary>
        /// The locals of this program.
        /// </summary>
        public IEnumerable<ValLocal> Locals => m_programContentProvider.Locals;

        public IEnumerable<IValType> GetConcreteTypes(IValType type)
        {
            return ValTypes.Where(o => !o.IsAbstract && o.InheritsFrom(type));
        }

        public IEnumerable<ValInstruction> Instructions => m_languageContentProvider.Instructions;

        public IEnumerable<ValFunction> Functions => m_languageContentProvider.Functions;

        public IEnumerable<ValLibraryFunction> FunctionsForLibrary => m_languageContentProvider.FunctionsForLibrary;

        public IEnumerable<string> BooleanOperator => m_languageContentProvider.BooleanOperator;

        public IEnumerable<string> Keywords => m_languageContentProvider.Keywords;

        public IEnumerable<ValConstant> Constants => m_languageContentProvider.Constants;

        public IEnumerable<char> AllowedExtraCharactersInIdentifier => m_languageContentProvider.AllowedExtraCharactersInIdentifier;

        public IEnumerable<IValType> ValTypes => ApplicationContentProvider.ValTypes;

        /// <summary>
        /// Datas (&lt;data&gt;) of the application.
        /// </summary>
        public IEnumerable<ValData> Data => ApplicationContentProvider.Data;

        /// <summary>
        /// Libraries (&lt;library&gt;) of the application.
        /// </summary>
        public IEnumerable<ValLibrary> Libraries => ApplicationContentProvider.Libraries;

        /// <summary>
        /// Programs (&lt;programme&gt;) of the application.
        /// </summary>
        public IEnumerable<ValProgram> Programs => ApplicationContentProvider.Programs;

        private IApplicationContentProvider m_applicationContentProvider;

        private IApplicationContentProvider ApplicationContentProvider
        {
            get => m_applicationContentProvider;
            set => m_applicationContentProvider = value ?? new ValApplicationEmpty();
        }
    }
}
