using System;
using System.IO;
using Melvitia.Exceptions;
using Melvitia.Exceptions.DevComm;
using Melvitia.Exceptions.Operation;
using Melvitia.Types;

namespace ExcExplorerExample
{
    /// <summary>
    /// Plays the service, which turns its exceptions into faults, and the client, which explores the faults it caught.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // Service side: a device answered with an error response and a further failure came with it.
            var devExc = new DevCommException("Reading the records failed.", 129, DevType.Multilogger);
            devExc.AddRelatedException(new DevCommException("Closing the connection failed.", DevCommErrorEnum.DevCommFailed));

            // Service side: an operation failed because of an I/O error.
            var opExc = new OperationException("Operation 42 failed.", new IOException("The port is closed."), OperationErrorEnum.OpNotSupportedByDevice);

            foreach (Exception serviceExc in new Exception[] { devExc, opExc })
            {
                // Client side: what the client caught is the fault that the service sent.
                Exception caught = ExcHelper.ExceptionToFault(serviceExc);
                var explorer = new ExcExplorer(caught);

                Console.WriteLine("=== UserMessage ({0}, {1})", explorer.ExcType, explorer.ExcSense);
                Console.WriteLine(explorer.UserMessage);
                Console.WriteLine("=== FullDebug");
                Console.WriteLine(explorer.FullDebug);
            }
        }
    }
}
