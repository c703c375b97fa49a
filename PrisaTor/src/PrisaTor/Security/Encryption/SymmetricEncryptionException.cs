using System;
using System.Runtime.Serialization;

namespace PrisaTor.Security.Encryption
{
	/// <summary>
	/// Exception type denoting the operation has failed to process due to security reasons.
	/// </summary>
	public class SymmetricEncryptionException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SymmetricEncryptionException"/> class.
		/// </summary>
		public SymmetricEncryptionException() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="SymmetricEncryptionException"/> class.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The serialization context.</param>
		public SymmetricEncryptionException(SerializationInfo info, StreamingContext context) : base(info, context) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="SymmetricEncryptionException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		public SymmetricEncryptionException(string message) : base(message) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="SymmetricEncryptionException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="innerException">The inner exception.</param>
		public SymmetricEncryptionException(string message, Exception innerException) : base(message, innerException) { }

		/// <summary>
		/// Gets or sets the source of the encryption or decryption operation.
		/// </summary>
		/// <value>
		/// The source.
		/// </value>
		public string SourceValue { get; set; }
		/// <summary>
		/// Gets or sets the destination of the encryption or decryption operation.
		/// </summary>
		/// <value>
		/// The destination.
		/// </value>
		public string DestinationValue { get; set; }
		/// <summary>
		/// Gets or sets the status details of the encryption or decryption operation.
		/// </summary>
		/// <value>
		/// The status.
		/// </value>
		public EncryptorStatus Status { get; set; }
	}
}
