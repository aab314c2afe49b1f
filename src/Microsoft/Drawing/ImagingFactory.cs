/*
 * Creates the imaging COM object from its class ID on the first request and caches it in a static
 * field, so later calls return that same instance.
 */
namespace Microsoft.Drawing
{
    using System;
    using System.Runtime.InteropServices;

    public static class ImagingFactory
    {
        private static IImagingFactory factory = null;

        public static IImagingFactory GetImaging()
        {
            if (factory == null)
            {
                factory = (IImagingFactory)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("327ABDA8-072B-11D3-9D7B-0000F81EF32E")));
            }
            return factory;
        }
    }
}
