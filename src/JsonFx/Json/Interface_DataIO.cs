using System;
using System.IO;
using System.Text;


namespace JsonFx.Json
{
    #region IDataReader

    /// <summary>
    /// Turns text in one content type into objects; ContentType is what the client advertises in
    /// its Accept header.
    /// </summary>
    public interface IDataReader
    {
        /// <summary>
        /// Gets the HTTP content type to be used in the Accept header
        /// </summary>
        string ContentType
        {
            get;
        }

        /// <summary>
        /// Reads values from the input and converts to the specified Type
        /// </summary>
        object Deserialize(TextReader input, Type data);
    }

    #endregion IDataReader

    #region IDataReaderProvider

    /// <summary>
    /// Picks a reader from a request's Content-Type header.
    /// </summary>
    public interface IDataReaderProvider
    {
        /// <summary>
        /// Gets the IDataReader which matches the requested content type
        /// </summary>
        /// <param name="contentTypeHeader">content type</param>
        IDataReader Find(string contentTypeHeader);
    }

    #endregion IDataReaderProvider

    #region IDataWriter

    /// <summary>
    /// Turns objects into text in one content type, with ContentEncoding matching the bytes
    /// actually written.
    /// </summary>
    public interface IDataWriter
    {
        /// <summary>
        /// Gets the Encoding used by the IDataWriter.
        /// </summary>
        /// <remarks>
        /// It is important that the encoding specified be the same as the
        /// actual encoding written out by the writer.
        /// </remarks>
        System.Text.Encoding ContentEncoding
        {
            get;
        }

        /// <summary>
        /// Gets the HTTP content type to be used in the Content-Type header
        /// </summary>
        string ContentType
        {
            get;
        }

        /// <summary>
        /// Gets the file extension to be used by tools that archive or store content
        /// </summary>
        string FileExtension
        {
            get;
        }

        /// <summary>
        /// Writes the values specified converting to the appropriate notation
        /// </summary>
        void Serialize(TextWriter output, object data);
    }

    #endregion IDataWriter

    #region IDataWriterProvider

    /// <summary>
    /// Picks a writer either by file extension or by the Accept and Content-Type headers.
    /// </summary>
    public interface IDataWriterProvider
    {
        /// <summary>
        /// Gets the IDataWriter for the DefaultContentType
        /// </summary>
        IDataWriter DefaultDataWriter
        {
            get;
        }

        /// <summary>
        /// Gets the IDataWriter which matches the requested file extension
        /// </summary>
        /// <param name="extension">file extension</param>
        IDataWriter Find(string extension);

        /// <summary>
        /// Gets the IDataWriter which matches the requested content type
        /// </summary>
        /// <param name="acceptHeader">accept header</param>
        /// <param name="contentTypeHeader">content type</param>
        IDataWriter Find(string acceptHeader, string contentTypeHeader);
    }

    #endregion IDataWriterProvider
}
