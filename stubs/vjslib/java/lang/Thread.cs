// Part of the stand-in for the Visual J# runtime (vjslib).
using System.Collections.Generic;
using System.Linq;
using T = System.Threading;

namespace java.lang
{
    // A java.lang.Thread runs its virtual run() on a System.Threading.Thread. stop() cannot kill a .NET thread:
    // it sets a flag, interrupts, and lets the process exit without waiting for the thread.
    public partial class Thread : Runnable
    {
        public const int NORM_PRIORITY = 5, MAX_PRIORITY = 10;
        private static int counter;
        [global::System.ThreadStatic] private static Thread current;

        private readonly Runnable target;
        private readonly ThreadGroup group;
        private T.Thread thread;
        private string name;
        private int priority = NORM_PRIORITY;
        private bool daemon;
        private volatile bool stopped;

        public Thread() : this(null, null, null) { }
        public Thread(string name) : this(null, null, name) { }

        public Thread(ThreadGroup group, Runnable target, string name)
        {
            Thread parent = currentThread();
            this.group = group ?? parent.getThreadGroup();
            this.target = target;
            this.name = name ?? "Thread-" + T.Interlocked.Increment(ref counter);
            daemon = parent.daemon;
            this.group.checkAccess();
        }

        // Wrapper for a thread that the stand-in did not start (the main thread, pool threads).
        private Thread(T.Thread t, ThreadGroup g)
        {
            thread = t; group = g;
            name = t.Name ?? (t.ManagedThreadId == 1 ? "main" : "Thread-" + T.Interlocked.Increment(ref counter));
            daemon = t.IsBackground;
            g.add(this);
        }

        public static Thread currentThread() => current ??= new Thread(T.Thread.CurrentThread, ThreadGroup.Main);

        public virtual void run() { target?.run(); }

        public virtual void start()
        {
            lock (this)
            {
                if (thread != null) throw new IllegalThreadStateException();
                // Only name and daemon reach the .NET thread; priority stays NORM_PRIORITY and is
                // not applied, whereas Java inherits the parent's priority and passes it on.
                thread = new T.Thread(Body) { Name = name, IsBackground = daemon };
                group.add(this);
                thread.Start();
            }
        }

        private void Body()
        {
            current = this;
            // Uncaught exceptions are printed here directly instead of going to
            // ThreadGroup.uncaughtException as in Java; an escaping .NET interrupt ends the thread
            // silently, and after stop() so does any exception.
            try { run(); }
            catch (T.ThreadInterruptedException) { }
            catch (ThreadDeath) { }
            catch (global::System.Exception e)
            {
                if (!stopped)
                {
                    System.err.print("Exception in thread \"" + name + "\" ");
                    if (e is Throwable t) t.printStackTrace(System.err);
                    else { System.err.println(Class.FromType(e.GetType()).getName() + ": " + e.Message); foreach (string l in Throwable.TraceLines(e)) System.err.println(l); }
                }
            }
            finally { group.remove(this); }
        }

        public void stop()
        {
            stopped = true;
            if (thread != null && thread != T.Thread.CurrentThread)
            {
                try { thread.IsBackground = true; thread.Interrupt(); } catch (global::System.Exception) { }
            }
            else if (thread == T.Thread.CurrentThread) throw new ThreadDeath();
        }

        /// <summary>
        /// .NET's Interrupt only throws once the target blocks in Sleep, Join or Wait; unlike Java,
        /// no interrupt status is kept for running code to read.
        /// </summary>
        public void interrupt() { thread?.Interrupt(); }
        public bool isAlive() => thread != null && thread.IsAlive;
        public string getName() => name;
        public ThreadGroup getThreadGroup() => isAlive() || thread == null ? group : null;

        public void join() { if (thread == null) return; try { thread.Join(); } catch (T.ThreadInterruptedException) { throw new InterruptedException(); } }

        public static void sleep(long millis)
        {
            if (millis < 0) throw new IllegalArgumentException("timeout value is negative");
            try { T.Thread.Sleep(global::System.TimeSpan.FromMilliseconds(millis)); }
            catch (T.ThreadInterruptedException) { throw new InterruptedException("sleep interrupted"); }
        }

        public static void @yield() => T.Thread.Yield();

        public override string ToString()
        {
            ThreadGroup g = getThreadGroup();
            return "Thread[" + name + "," + priority + "," + (g != null ? g.getName() : "") + "]";
        }

        public new virtual object MemberwiseClone() => base.MemberwiseClone();
    }

    public partial class ThreadGroup
    {
        internal static readonly ThreadGroup System_ = new ThreadGroup();
        internal static readonly ThreadGroup Main = new ThreadGroup(System_, "main");

        private readonly string name;
        private readonly ThreadGroup parent;
        private readonly List<ThreadGroup> groups = new List<ThreadGroup>();
        private readonly List<Thread> threads = new List<Thread>();
        private int maxPriority = Thread.MAX_PRIORITY;
        private bool daemon;

        private ThreadGroup() { name = "system"; }

        public ThreadGroup(ThreadGroup parent, string name)
        {
            // Java's constructor also calls parent.checkAccess(); this one makes no security
            // check.
            if (parent == null) throw new NullPointerException();
            this.parent = parent; this.name = name;
            maxPriority = parent.maxPriority; daemon = parent.daemon;
            lock (parent.groups) parent.groups.Add(this);
        }

        internal void add(Thread t) { lock (threads) threads.Add(t); }
        internal void remove(Thread t) { lock (threads) threads.Remove(t); }

        private List<Thread> Live()
        {
            lock (threads)
            {
                threads.RemoveAll(t => !t.isAlive());
                return threads.ToList();
            }
        }

        private List<ThreadGroup> Groups() { lock (groups) return groups.ToList(); }

        public string getName() => name;
        public ThreadGroup getParent() => parent;
        public void checkAccess() => System.getSecurityManager()?.checkAccess(this);

        public int activeCount() => Live().Count + Groups().Sum(g => g.activeCount());
        public int activeGroupCount() => Groups().Sum(g => 1 + g.activeGroupCount());

        public int enumerate(Thread[] list, bool recurse) => enumerate(list, 0, recurse);
        private int enumerate(Thread[] list, int n, bool recurse)
        {
            foreach (Thread t in Live()) { if (n >= list.Length) return n; list[n++] = t; }
            if (recurse) foreach (ThreadGroup g in Groups()) n = g.enumerate(list, n, true);
            return n;
        }

        public int enumerate(ThreadGroup[] list, bool recurse) => enumerate(list, 0, recurse);
        private int enumerate(ThreadGroup[] list, int n, bool recurse)
        {
            foreach (ThreadGroup g in Groups())
            {
                if (n >= list.Length) return n;
                list[n++] = g;
                if (recurse) n = g.enumerate(list, n, true);
            }
            return n;
        }

        public override string ToString() => Class.FromType(GetType()).getName() + "[name=" + name + ",maxpri=" + maxPriority + "]";
    }
}
