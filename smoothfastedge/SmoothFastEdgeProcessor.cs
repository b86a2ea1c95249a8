using System;
using System.Reflection;
using System.IO;

namespace smoothfastedge
{
  /// <summary>
  /// The SmoothFastEdgeProcessor class provides a CLS compliant, Object (COM) 
  /// wrapper for compiled MATLAB code.
  /// </summary>

  public class SmoothFastEdgeProcessor : IDisposable
  {
    /// <summary>
    /// The static MWMCR member is initialized once per application domain.
    /// It is shared by multiple instances of the SmoothFastEdgeProcessor wrapper class
    /// within an appdomain.  (Note that objects created within different
    /// appdomains do not share the same MWMCR object.)
    /// </summary>
    private static MathWorks.MATLAB.NET.Utility.MWMCR mcr = null;

    /// <summary>
    /// This Exception ex_ catches any exceptions thrown from the static constructor.
    /// </summary>
    private static Exception ex_ = null;

    /// <summary>
    /// This bool disposed indicates whether the class has already been disposed.
    /// </summary>
    private bool disposed = false;

    /// <summary>
    /// The static SmoothFastEdgeProcessor constructor ensures that the assembly is only 
    /// initialized once per application domain.  
    /// </summary>
    static SmoothFastEdgeProcessor()
    {

      // In the static constructor, we will retrieve the CTF archive
      // from the assembly and create a new instance of MWMCR to initialize
      // the mcr member.  Note that the static constructor is executed
      // once per appdomain.
      if (MathWorks.MATLAB.NET.Utility.MWMCR.MCRAppInitialized)
      {
        try
        {
          Assembly thisAsm = System.Reflection.Assembly.GetExecutingAssembly();

          string path = thisAsm.Location;
          // Cuts the file name off the assembly location, so "C:\app\smoothfastedge.dll" becomes
          // "C:\app". If the location has no backslash, LastIndexOf returns -1 and Remove throws,
          // which the catch below stores.
          int lastslash = path.LastIndexOf("\\");
          path = path.Remove(lastslash, path.Length - lastslash);

          string ctfpath = @"smoothfastedge.ctf";
          Stream ctfStream = null;
          String[] resources = thisAsm.GetManifestResourceNames();
          foreach (String resource in resources)
          {
            // Names are matched by substring, so the first resource whose name contains the
            // archive name is used. If none matches, ctfStream stays null and is passed on as
            // null.
            if (resource.Contains(ctfpath))
            {
              ctfStream = thisAsm.GetManifestResourceStream(resource);
              break;
            }
          }

          // Initialize MWMCR.  The first parameter should be the empty string ("") when
          // the archive is embedded into the assembly.
          mcr = new MathWorks.MATLAB.NET.Utility.MWMCR(@"", @path, ctfStream, true);
          }
        catch (Exception e)
        {
          // The failure is stored rather than thrown, so each constructor call can rethrow it with
          // the cause attached instead of the type failing to load.
          ex_ = new System.Exception("MWArray assembly failed to be initialized", e);
        }
      }
      else
      {
        ex_ = new ApplicationException("MWArray assembly could not be initialized");
      }
    }
    
    /// <summary>
    /// Constructs a new instance of the SmoothFastEdgeProcessor class.
    /// </summary>
    public SmoothFastEdgeProcessor()
    {
      // rethrow any exception caught while initializing the assembly
      if (ex_ != null)
      {
        // Every failed construction throws this same stored exception object. Any instance that
        // does exist therefore implies mcr was assigned.
        throw ex_;
      }
    }

    ~SmoothFastEdgeProcessor()
    {
      // The finalizer passes false because other managed objects may already be finalized at this
      // point.
      Dispose(false);
    }

    /// <summary>
    /// Frees the native resources associated with this object
    /// </summary>
    public void Dispose()
    {
      Dispose (true);
      // The finalizer is skipped, since its work is already done.
      GC.SuppressFinalize (this);
    }

    /// <summary>
    /// Internal dispose function
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      // Only the flag is set here. The mcr is static and shared by all instances, so nothing is
      // released per instance.
      if (!disposed)
      {
        disposed = true;
      }
    }



    /// <summary>
    /// Provides a single output, 0-input Objectinterface to the smoothfastedge M-function.
    /// </summary>
    public MathWorks.MATLAB.NET.Arrays.MWArray smoothfastedge()
    {
      // The empty array means the function gets zero inputs.
      return mcr.EvaluateFunction("smoothfastedge", new MathWorks.MATLAB.NET.Arrays.MWArray[]{});
    }


    /// <summary>
    /// Provides a single output, 1-input Objectinterface to the smoothfastedge M-function.
    /// </summary>
    /// <param name="source">Input argument #1</param>
    public MathWorks.MATLAB.NET.Arrays.MWArray smoothfastedge(MathWorks.MATLAB.NET.Arrays.MWArray source)
    {
      return mcr.EvaluateFunction("smoothfastedge", source);
    }


    /// <summary>
    /// Provides the standard 0-input Objectinterface to the smoothfastedge M-function.
    /// </summary>
    /// <param name="numArgsOut">The number of output arguments to return.</param>
    /// <returns>An Array of length "numArgsOut" containing the output
    /// arguments.</returns>
    public MathWorks.MATLAB.NET.Arrays.MWArray[] smoothfastedge(int numArgsOut)
    {
      // numArgsOut sets how many outputs are requested and the length of the returned array.
      return mcr.EvaluateFunction(numArgsOut, "smoothfastedge", new MathWorks.MATLAB.NET.Arrays.MWArray[]{});
    }
    /// <summary>
    /// Provides the standard 1-input Objectinterface to the smoothfastedge M-function.
    /// </summary>
    /// <param name="numArgsOut">The number of output arguments to return</param>
    /// <param name="source">Input argument #1</param>
    /// <returns>An Array of length "numArgsOut" containing the output
    /// arguments.</returns>
    public MathWorks.MATLAB.NET.Arrays.MWArray[] smoothfastedge(int numArgsOut, MathWorks.MATLAB.NET.Arrays.MWArray source)
    {
      return mcr.EvaluateFunction(numArgsOut, "smoothfastedge", source);
    }

    /// <summary>
    /// Provides an interface for the smoothfastedge function in which the input and output
    /// arguments are specified as an array of MWArrays.
    /// </summary>
    /// <param name="numArgsOut">The number of output arguments to return.</param>
    /// <param name="argsOut">Array of MWArray output arguments</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void smoothfastedge(int numArgsOut, ref MathWorks.MATLAB.NET.Arrays.MWArray[] argsOut, MathWorks.MATLAB.NET.Arrays.MWArray[] argsIn)
    {
      // The outputs are written into argsOut through the ref parameter, not returned.
      mcr.EvaluateFunction("smoothfastedge", numArgsOut, ref argsOut, argsIn);
    }



    /// <summary>
    /// This method will cause a MATLAB figure window to behave as a modal dialog box.
    /// The method will block until all figure windows associated with this component are closed.
    /// </summary>
    /// <remarks>
    /// An example of modifying smoothfastedge.m to display a modal figure window follows:
    ///
    /// <code>
    ///  
    ///  function foo
    ///  x = -pi:.1:pi;
    ///  y = sin(x);
    ///  plot(x,y);
    ///  uiwait(gcf);
    /// </code>
    ///
    /// </remarks>
    public void WaitForFiguresToDie()
    {
      // Blocks the calling thread until every figure window of this component is closed.
      mcr.WaitForFiguresToDie();
    }
  }
}
