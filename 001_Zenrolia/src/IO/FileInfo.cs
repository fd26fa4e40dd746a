using System;

using Zenrolia.IO.Path;

namespace Zenrolia.IO
{
    /// <summary>
    /// Class that store the file/directory information
    /// </summary>
    public class FileInfo
    {
        /// <summary>
        /// Constructor with the existing file
        /// </summary>
        /// <param name="format">PathFormatter to identify the name/extension</param>
        /// <param name="fullName">Path of the file to extract information</param>
        /// <param name="size">Size of the file information</param>
        /// <param name="date">Date of creation of the file information</param>
        /// <returns>FileInfo</returns>
        public static FileInfo CreateExisting(
                                    IPathFormatter format,
                                    string fullName, 
                                    string size, 
                                    string date)
        {
            if (fullName == null)
                throw new ArgumentNullException(Literal.Text_FullNameNull);

            if (format == null)
                throw new ArgumentNullException(Literal.Text_PathFormatterNull);

            // A null size or date becomes an empty string, so Size and Date are never null on an
            // existing entry.
            return new FileInfo()
            {
                FullName = fullName,
                Name = format.getFileName(fullName),
                Extension = format.getExtension(fullName),
                NameWithoutExtension = format.getFileNameWithoutExtension(fullName),
                Date = date ?? String.Empty,
                Size = size ?? String.Empty,
                Exist = true
            };
        }

        /// <summary>
        /// Constructor with a non existing file
        /// </summary>
        /// <param name="format">PathFormatter to identify the name/extension</param>
        /// <param name="fullName">Path of the file to extract information</param>
        /// <returns>FileInfo</returns>
        public static FileInfo CreateNotExisting(
                                    IPathFormatter format,
                                    string fullName)
        {
            if (fullName == null)
                throw new ArgumentNullException(Literal.Text_FullNameNull);

            if (format == null)
                throw new ArgumentNullException(Literal.Text_PathFormatterNull);

            // An entry for a missing file keeps the same name parts, but Date and Size are empty
            // strings and Exist is false.
            return new FileInfo()
            {
                FullName = fullName,
                Name = format.getFileName(fullName),
                Extension = format.getExtension(fullName),
                NameWithoutExtension = format.getFileNameWithoutExtension(fullName),
                Date = String.Empty,
                Size = String.Empty,
                Exist = false
            };
        }


        #region Properties
        /// <summary>
        /// store the file exist value
        /// </summary>
        private bool exist;
        /// <summary>
        /// Property that show the fact that the file exist
        /// </summary>
        public bool Exist
        {
            get 
            {
                return exist;
            }
            // The setters are protected, so only this class and its subclasses can change the
            // values; other callers can only read them.
            protected set
            {
                exist = value;
            }
        }

        /// <summary>
        /// store the full name, path of a file
        /// </summary>
        private string fullName;
        /// <summmary>
        /// Property that show the full path 
        /// </summary>
        public string FullName
        {
            get 
            {
                return fullName;
            }
            protected set
            {
                fullName = value;
            }
        }

        /// <summary>
        /// store the name of the file
        /// </summary>
        private string name;
        /// <summary>
        /// Property that show the name of the file
        /// </summary>
        public string Name
        {
            get 
            {
                return name;
            }
            protected set
            {
                name = value;
            }
        }

        /// <summary>
        /// store the name without the extenstion
        /// </summary>
        private string nameWithoutExtension;
        /// <summmary>
        /// Property that show the name of the file but the extension
        /// </summary>
        public string NameWithoutExtension
        {
            get 
            {
                return nameWithoutExtension;
            }
            protected set
            {
                nameWithoutExtension = value;
            }
        }

        /// <summary>
        /// store the extension of the file
        /// </summary>
        private string extension;
        /// <summary>
		/// Property that show the extension of the file
		/// </summary>
		public string Extension
        {
            get
            {
                return extension;
            }
            protected set
            {
                extension = value;
            }
        }

        /// <summary>
        /// store the size of the file
        /// </summary>
        private string size;
        /// <summary>
        /// Property that show the size of the file
        /// </summary>
        public string Size
        {
            // Size is kept as text, exactly as it was given, and is never parsed into a number
            // here.
            get
            {
                return size;
            }
            protected set
            {
                size = value;
            }
        }

        /// <summary>
        /// store the date of the file last modification
        /// </summary>
        private string date;
        /// <summmary>
        /// Property that show the last date of modification of the file
        /// </summary>
        public string Date
        {
            get
            {
                return date;
            }
            protected set
            {
                date = value;
            }
        }
        #endregion
    }
}
