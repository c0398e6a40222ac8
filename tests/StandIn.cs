using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace WelneZo.HDDUtility.Tests
{
    /// <summary>
    /// Points the driver stand-in (stubs/driver) at data/printers.txt and opens printers as PrinterFactory does.
    /// </summary>
    internal static class StandIn
    {
        public const string Plotter = "LFP Plotter";
        public const string PlotterDriver = "EPSON SC-P10000 Series";

        static StandIn()
        {
            // This is set in the static constructor so it is in place before any printer opens.
            // The path is resolved against the test binaries' folder.
            Environment.SetEnvironmentVariable("LFPHDD_PRINTERS",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "printers.txt"));
            // Mono's WeakEventManager.SetCurrentManager throws NotImplementedException once; the manager
            // is kept after that and its calls do nothing, so Printer.Dispose and PrinterFactory's
            // registration of the printer run (and deliver no events). A printer's finalizer ends in
            // Mono's unimplemented ScheduleCleanup, which the test host's legacy exception policy ignores.
            try { WeakEventTriggeredManager<TriggerTimer, EventArgs>.RemoveNullReferenceListener(new TriggerTimer(1)); }
            catch (NotImplementedException) { }
        }

        /// <summary>Picks a printer as PrinterListViewModel does and waits until PrinterFactory has created it.</summary>
        public static void Select(string name = Plotter, string driver = PlotterDriver)
        {
            // This returns only once PrinterFactory reports Created, so callers can use the new
            // printer immediately.
            Switch(() => PrinterFactory.Instance.ChangePrinter(name, driver));
        }

        /// <summary>Runs what switches the printer and returns the change states PrinterFactory reported until it created the printer.</summary>
        public static PrinterChangeState[] Switch(Action select)
        {
            var states = new List<PrinterChangeState>();
            using (var created = new System.Threading.ManualResetEventSlim())
            {
                EventHandler<PrinterChangeEventArgs> handler = (s, e) =>
                {
                    states.Add(e.ChangeState);
                    if (e.ChangeState == PrinterChangeState.Created) created.Set();
                };
                var factory = (IHaveEventHandler<PrinterChangeEventArgs>)PrinterFactory.Instance;
                // The handler is subscribed before select runs, so no state reported during the
                // switch is missed.
                factory.EventTriggered += handler;
                select();
                // Wait returns false after 10 seconds with no Created state.
                var done = created.Wait(10000);
                // The handler is removed before any throw, so a timed-out switch leaves no handler
                // on the shared factory.
                factory.EventTriggered -= handler;
                if (!done) throw new TimeoutException("no printer created");
            }
            return states.ToArray();
        }

        public static Printer<TriggerTimer, EventArgs> Open(string name = Plotter, string driver = PlotterDriver)
        {
            // Each call builds a new printer directly, not through PrinterFactory, so no two calls
            // share a printer object.
            return new Printer<TriggerTimer, EventArgs>(name, driver, new TriggerTimer((int)DefineConstants.SpanKind.Default));
        }

        /// <summary>The jobs one enumeration hands to the callback, parsed as JobManager parses them (rejected records left out).</summary>
        public static List<AbstractJobInformation> Jobs(Printer<TriggerTimer, EventArgs> printer, JobKindValue kind)
        {
            var jobs = new List<AbstractJobInformation>();
            CallBackEnumJobs callback = (data, size) =>
            {
                // A null result means the record was rejected. It is left out of the list, and the
                // callback returns false for it.
                var job = new JobInformationCreator(data).CreateJobInformation(kind, printer.DriverName);
                if (job != null)
                {
                    jobs.Add(job);
                }
                return job != null;
            };
            // Any kind other than the queue and the HDD enumerates the history.
            int result = kind == JobKindValue.IsJobsInQue ? printer.EnumJobsInQueue(25, callback, () => false)
                : kind == JobKindValue.IsJobsInHdd ? printer.EnumJobsInHDD(25, callback, () => false)
                : printer.EnumHistoryOfJobs(25, callback, () => false);
            // This throws, so a failed enumeration cannot pass as an empty job list.
            if (result != FujiXeroxDDSDK.CommandReturnCodes.CMDRC_NONE)
            {
                throw new InvalidOperationException("enumeration answered " + result);
            }
            return jobs;
        }

        public static uint[] Ids(this IEnumerable<AbstractJobInformation> jobs)
        {
            return jobs.Select(j => j.JobId).ToArray();
        }
    }
}
