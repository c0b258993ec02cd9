using com.ms.vjsharp.cor;

using com.ms.vjsharp;
using com.ms.vjsharp.lang;
using java.lang;
using java.lang.reflect;
using java.util;
using com.peltevik.JSInterp;

namespace com.peltevik.api
{
	/// <summary>
	/// Answers permission questions from values read once from the security manager in the
	/// constructor. Later changes to the manager's settings are not seen here.
	/// </summary>
	public class SecurityApi
	{
		[JavaFlags(0)]
	    public string instPath;

		[JavaFlags(0)]
	    public RegApi regapi;

		[JavaFlags(0)]
	    public FileApi fileapi;

		[JavaFlags(0)]
	    public MotSecInterface secManager;

		/// <summary>
		/// Every flag defaults to allowed when there is no security manager, except
		/// ActiveXScripting.
		/// </summary>
		[JavaFlags(0)]
		public bool GlobalRead = true;

		[JavaFlags(0)]
		public bool GlobalWrite = true;

		[JavaFlags(0)]
		public bool GlobalDelete = true;

		[JavaFlags(0)]
		public bool GlobalExec = true;

		[JavaFlags(0)]
		public bool RegGlobalRead = true;

		[JavaFlags(0)]
		public bool RegGlobalWrite = true;

		[JavaFlags(0)]
		public bool RegGlobalDelete = true;

		[JavaFlags(0)]
		public bool GlobalNet = true;

		[JavaFlags(0)]
		public bool GlobalUI = true;

		[JavaFlags(0)]
		public bool GlobalDialog = true;

		[JavaFlags(0)]
		public bool ExternalClasses = true;

		[JavaFlags(0)]
		public bool JDirect = true;

		/// <summary>
		/// Defaults to false, so with no security manager IsAllGlobalAccessAllowed still returns
		/// false.
		/// </summary>
		[JavaFlags(0)]
		public bool ActiveXScripting = false;

		///<summary>
		/// Takes a snapshot of the security settings when the api is created.
		/// Use IsPathExcluded for details on a single path.
		///</summary>
		public SecurityApi(ApiContext ctx)
		{
			ApiLog.log.println("SecurityApi CONSTRUCTOR");

			// The context must already hold "regapi" and "fileapi". An object of another type
			// makes the cast throw.
			regapi = (RegApi)ctx.getApi("regapi");
			fileapi = (FileApi)ctx.getApi("fileapi");

			ApiLog.log.println("BEFORE GETSECMANAGER");

			// The cast throws if the installed security manager does not implement
			// MotSecInterface. Null passes, and the defaults above are kept.
			secManager = (MotSecInterface)java.lang.System.getSecurityManager();

			ApiLog.log.println("AFTER GETSECMANAGER");

			if (secManager != null)
			{
				GlobalRead = secManager.checkGlobalRead();
				GlobalWrite = secManager.checkGlobalWrite();
				GlobalDelete = secManager.checkGlobalDelete();
				GlobalExec = secManager.checkGlobalExec();
				RegGlobalRead = secManager.checkRegGlobalRead();
				RegGlobalWrite = secManager.checkRegGlobalWrite();
				RegGlobalDelete = secManager.checkRegGlobalDelete();
				GlobalNet = secManager.checkNetAccess();
				GlobalUI = secManager.checkGUIAccess();
				GlobalDialog = secManager.checkDialogAccess();
				ExternalClasses = secManager.checkClassAccess();
				JDirect = secManager.checkNativeAccess();
				ActiveXScripting = secManager.checkActiveXScripting();

				ApiLog.log.println("SecurityApi CONSTRUCTOR SET ALL VARIABLES");
			}
			else
				ApiLog.log.println("SECMANAGER = NULL");

			ApiLog.log.println("END SecurityApi CONSTRUCTOR");
		}

		///*
		///* $1 ACCESS METHOD
		///* true if all global access allowed
		///*/
		public virtual bool IsAllGlobalAccessAllowed()
		{
			// Stops at the first denied permission. dump runs only on that path.
			if (!IsGlobalFileReadAllowed()
				|| !IsGlobalFileWriteAllowed()
				|| !IsGlobalFileDeleteAllowed()
				|| !IsGlobalFileExecAllowed()
				|| !IsNetAccessAllowed()
				|| !IsUIAccessAllowed()
				|| !IsDialogAccessAllowed()
				|| !IsGlobalRegReadAllowed()
				|| !IsGlobalRegWriteAllowed()
				|| !IsGlobalRegDeleteAllowed()
				|| !IsClassAccessAllowed()
				|| !IsNativeAccessAllowed()
				// test ActiveX
				|| !IsActiveXAccessAllowed())
			{
				if (secManager != null)
					secManager.dump();
				return false;
			}

			// everything is set
			return true;
		}

		public virtual bool IsAllGlobalFileAccessAllowed()
		{
			if (!IsGlobalFileReadAllowed())
				return false;
			if (!IsGlobalFileWriteAllowed())
				return false;
			if (!IsGlobalFileDeleteAllowed())
				return false;
			if (!IsGlobalFileExecAllowed())
				return false;

			return true;
		}

		public virtual bool IsAllGlobalRegAccessAllowed()
		{
			if (!IsGlobalRegReadAllowed())
				return false;
			if (!IsGlobalRegWriteAllowed())
				return false;
			if (!IsGlobalRegDeleteAllowed())
				return false;

			return true;
		}

		///*
		///* $1 SECURITY MACRO, takes no parameter
		///* global security settings are snapshot when the api is created (in other word
		///* when the state machine is created.), but may not be equal to the
		///* current security settings.
		///*
		///* store them in a variables.
		///*/
		public virtual bool IsGlobalFileReadAllowed()
		{
			return GlobalRead;
		}

		public virtual bool IsGlobalFileWriteAllowed()
		{
			return GlobalWrite;
		}

		public virtual bool IsGlobalFileDeleteAllowed()
		{
			return GlobalDelete;
		}

		public virtual bool IsGlobalFileExecAllowed()
		{
			return GlobalExec;
		}

		public virtual bool IsNetAccessAllowed()
		{
			return GlobalNet;
		}

		public virtual bool IsUIAccessAllowed()
		{
			return GlobalUI;
		}

		public virtual bool IsDialogAccessAllowed()
		{
			return GlobalDialog;
		}

		public virtual bool IsGlobalRegReadAllowed()
		{
			return RegGlobalRead;
		}

		public virtual bool IsGlobalRegWriteAllowed()
		{
			return RegGlobalWrite;
		}

		public virtual bool IsGlobalRegDeleteAllowed()
		{
			return RegGlobalDelete;
		}

		public virtual bool IsClassAccessAllowed()
		{
			return ExternalClasses;
		}

		public virtual bool IsNativeAccessAllowed()
		{
			return JDirect;
		}

		public virtual bool IsActiveXAccessAllowed()
		{
			return ActiveXScripting;
		}

		///*
		///* $1 PATH SPECIFIC METHOD
		///* check exclusion level of enhanced operations : r (read), w (write),
		///* x (execute) and an op can include multiple operations. i.e. "wrx".
		///*
		///* Make sure to differentiate DIR based path and enhanced path. 
		///* 
		///* Enhanced path by definition start with $(.
		///*/
		public virtual bool IsPathExcluded(string path, string op, int DIRID)
		{
			// A null or empty path or op counts as not excluded.
			if (path == null || StringImpl.length(path) == 0)
				return false;
			if (op == null || StringImpl.length(op) == 0)
				return false;

			// The path is first resolved against DIRID, and the exclusion check runs on the
			// resolved path.
			XMLEntity xp = fileapi.GetFullPath(DIRID, path, 'r', null /* filter name */);
			string fpath = xp.GetAttribute("path");
			ApiLog.log.println("IsPathExcluded() : " + fpath);
			// A path that does not resolve is reported as not excluded.
			if (fpath == null)
			{
				// something is wrong, say no.
				return false;
			}
			
			// Excluded if any single op letter is: "wr" is true when either w or r is excluded.
			for (int i = 0; i < StringImpl.length(op); i++)
			{
				// fileapi must be a MapFileApi here, or the cast throws.
				xp = ((MapFileApi)fileapi).IsPathExcluded(fpath, StringImpl.charAt(op, i), null);
				if (xp.IsInteresting())
					return true;
			}

			return false;
		}

		///*
		///* $1 PATH SPECIFIC METHOD
		///* check exclusion of registry operations on a key; an op can include
		///* multiple operations.
		///*/
		public virtual bool IsRegKeyExcluded(string path, string op)
		{
			if (path == null || StringImpl.length(path) == 0)
				return false;
			if (op == null || StringImpl.length(op) == 0)
				return false;

			// Same any-letter rule as IsPathExcluded, but the key is passed as given, without
			// resolving.
			for (int i = 0; i < StringImpl.length(op); i++)
			{
				XMLEntity xp = regapi.IsKeyExcluded(path, StringImpl.charAt(op, i), null);
				if (xp.IsInteresting())
					return true;
			}

			return false;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
        public new virtual object MemberwiseClone()
		{
			// The result of ObjectImpl.clone is discarded. The returned copy is the shallow one
			// from base.MemberwiseClone, so it shares regapi, fileapi and secManager with this
			// instance.
			ObjectImpl.clone(this);
			{
				return base.MemberwiseClone();
			}
		}

		[JavaFlags(4227073)]
        public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
