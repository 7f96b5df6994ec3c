/*
 * Centralizes the throwing of standard exceptions so that callers stay short; each method throws
 * at once and never returns. [DoesNotReturn] tells nullable analysis that code after a call is
 * unreachable, which lets the compiler treat a checked argument as non-null afterwards.
 */
using System.Diagnostics.CodeAnalysis;

namespace Solrilor.Soldatia.Core.Exceptions
{
    public static class ThrowHelper
    {

        /// <summary>
        /// Throws the base Exception type, so only a catch of Exception or a bare catch will handle
        /// it.
        /// </summary>
        [DoesNotReturn]
        public static void ThrowException(string message)
        {
            throw new Exception(message);
        }

        [DoesNotReturn]
        public static void ThrowArgumentNullException(string paramName)
        {
            throw new ArgumentNullException(paramName);
        }

        /// <summary>
        /// The generic overloads never produce a T; their return type only lets a call sit where a
        /// value is expected, such as after ??.
        /// </summary>
        [DoesNotReturn]
        public static T ThrowArgumentNullException<T>(string paramName)
        {
            throw new ArgumentNullException(paramName);
        }
        
        [DoesNotReturn]
        public static void ThrowArgumentException(string message)
        {
            throw new ArgumentException(message);
        }
        
        /// <summary>
        /// Argument order follows each constructor: message then paramName here, but paramName then
        /// message in the out-of-range overload below, so swapping them puts the text in the wrong
        /// field.
        /// </summary>
        [DoesNotReturn]
        public static void ThrowArgumentException(string message, string paramName)
        {
            throw new ArgumentException(message, paramName);
        }

        [DoesNotReturn]
        public static T ThrowArgumentException<T>(string message)
        {
            throw new ArgumentException(message);
        }
        
        [DoesNotReturn]
        public static T ThrowArgumentOutOfRangeException<T>(string paramName)
        {
            throw new ArgumentOutOfRangeException(paramName);
        }
        
        [DoesNotReturn]
        public static void ThrowArgumentOutOfRangeException(string paramName)
        {
            throw new ArgumentOutOfRangeException(paramName);
        }
        
        [DoesNotReturn]
        public static void ThrowArgumentOutOfRangeException(string paramName, string message)
        {
            throw new ArgumentOutOfRangeException(paramName, message);
        }

        [DoesNotReturn]
        public static void ThrowIOException(string message)
        {
            throw new IOException(message);
        }
        
        [DoesNotReturn]
        public static void ThrowInvalidOperationException(string message)
        {
            throw new InvalidOperationException(message);
        }
        
        [DoesNotReturn]
        public static T ThrowInvalidOperationException<T>(string message)
        {
            throw new InvalidOperationException(message);
        }
        
        [DoesNotReturn]
        public static void ThrowPlatformNotSupportedException()
        {
            throw new PlatformNotSupportedException();
        }

        [DoesNotReturn]
        public static void ThrowUnauthorizedAccessException(string message)
        {
            throw new UnauthorizedAccessException(message);
        }
    }
}
