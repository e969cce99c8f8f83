using System.IO;
using log4net.ObjectRenderer;

namespace Renlavan.SDK.Common.Exceptions
{
    /// <summary>
    /// Takes care of the rendering and stack trace when logging
    /// </summary>
    public class DefaultExceptionRenderer : IObjectRenderer
    {
        /// <summary>
        /// Writes the specified <see cref="System.Exception"/> object using the <paramref name="rendererMap"/>.
        /// </summary>
        /// <param name="rendererMap">The map used to lookup renderers for type inheritance hierarchies.</param>
        /// <param name="obj">The exception object to write to <paramref name="writer"/>.</param>
        /// <param name="writer">The writer to write the <paramref name="obj"/> to.</param>
        void IObjectRenderer.RenderObject(RendererMap rendererMap, object obj, TextWriter writer)
        {
            // Non-exception objects fall through as null and render nothing rather than throwing
            // inside the logger.
            var ex = obj as System.Exception;

            if (ex == null)
            {
                return;
            }

            // Only SDK exceptions carry an Identifier; it is written first so a log line can be
            // matched to the exception instance that produced it.
            if (ex is SdkBaseException exception)
            {
                writer.Write(exception.Identifier);
                writer.Write(" ");
            }
            // StackTrace is null for an exception that was never thrown, so only the identifier
            // may appear.
            writer.Write(ex.StackTrace);
        }
    }
}
