using MathWorks.MATLAB.NET.Utility;
using MathWorks.MATLAB.NET.Arrays;

namespace func_20Gsps_8GHz_TI_Mag_Phase
{
  /// <summary>
  /// The MagPhaseWrapper class provides access to the MATLAB functions as .NET methods.
  /// To browse the MATLAB functions, use the Class Browser.
  /// </summary>
  public class MagPhaseWrapper : System.IDisposable
  {
    #region Constructors

    /// <summary internal= "true">
    /// The static constructor instantiates and initializes the MATLAB Runtime instance.
    /// </summary>
    static MagPhaseWrapper()
    {
      // Startup runs once per process. When the runtime reports it is not initialized, no runtime
      // is created and only a failure is recorded for later.
      if (MWMCR.MCRAppInitialized) 
      {
        try 
        {
          System.Reflection.Assembly assembly= System.Reflection.Assembly.GetExecutingAssembly();

          string ctfFilePath= assembly.Location;
          // Only a backslash counts as a separator. With none, the index is -1, Remove throws, and
          // the catch below records that as a startup failure.
          int lastDelimiter= ctfFilePath.LastIndexOf(@"\");

          // This keeps the assembly's directory and drops the file name. For example,
          // C:\app\Lib.dll becomes C:\app.
          ctfFilePath= ctfFilePath.Remove(lastDelimiter, (ctfFilePath.Length - lastDelimiter));

          System.IO.Stream embeddedCtfStream= null;

          System.String[] resourceStrings = assembly.GetManifestResourceNames();

          // Only the first resource whose name contains the archive name is used. If none matches,
          // the stream stays null and only the directory is passed on.
          foreach (System.String resourceString in resourceStrings) 
          {
              if (resourceString.Contains("func_20Gsps_8GHz_TI_Mag_Phase.ctf")) 
              {
                  embeddedCtfStream = assembly.GetManifestResourceStream(resourceString);
                  break;
              }
          }
          // The runtime is stored in a static field, so every instance shares it.
          mcr= new MWMCR("",
                         ctfFilePath, embeddedCtfStream, true);
        }
        catch(System.Exception ex)
        {
          // The failure is stored rather than rethrown, so each constructor call reports it with
          // the original error as the inner exception, instead of failing as a type-initialization
          // error.
          ex_= new System.Exception("MWArray assembly failed to be initialized", ex);
        }
      }
      else
      {
        ex_= new System.ApplicationException("MWArray assembly could not be initialized");
      }
    }


    /// <summary>
    /// Constructs a new instance of the MagPhaseWrapper class.
    /// </summary>
    public MagPhaseWrapper()
    {
      if(ex_ != null)
      {
        // Every failed construction throws the same stored exception object.
        throw ex_;
      }
    }


    #endregion // Constructors

    #region Finalize

    /// <summary internal= "true">
    /// Class destructor called by the CLR garbage collector.
    /// </summary>
    ~MagPhaseWrapper()
    {
      // Passing false marks this as finalizer cleanup rather than an explicit Dispose call.
      Dispose(false);
    }


    /// <summary>
    /// Frees the native resources associated with this object
    /// </summary>
    public void Dispose()
    {
      Dispose(true);

      // Since we have addressed the finalization, prevent
      // it from happening in the future.
      System.GC.SuppressFinalize(this);
    }


    /// <summary internal= "true">
    /// Internal dispose function
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      // The runtime is static and shared, so disposing an instance only sets this flag and
      // releases nothing. Repeated calls have no further effect.
      if (! disposed)
      {
        disposed= true;

      }
    }
    #endregion // Finalize

    #region Methods

    /// <summary>
    /// Provides a single output, 0-input interface to the func_20Gsps_8GHz_TI_Mag_Phase MATLAB function.
    /// </summary>
    /// <returns>An MWArray containing the first output argument.</returns>  
    public MathWorks.MATLAB.NET.Arrays.MWArray func_20Gsps_8GHz_TI_Mag_Phase()
    {
      // An empty argument array calls the routine with no inputs and returns only its first
      // output.
      return mcr.EvaluateFunction("func_20Gsps_8GHz_TI_Mag_Phase", new MWArray[]{});
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the func_20Gsps_8GHz_TI_Mag_Phase MATLAB function.
    /// </summary>
    /// <param name="data_in">
    /// <para>
    /// </para>
    /// <para>
    /// Input matrices are expected to be in MATLAB&reg; readable form.
    /// </para>
    /// <para>
    /// For information regarding valid input formats and ranges, 
    /// refer to the help text of the original MATLAB function.
    /// </para>
    /// </param>
    /// <returns>An MWArray containing the first output argument.</returns>
    /// 
    public MathWorks.MATLAB.NET.Arrays.MWArray func_20Gsps_8GHz_TI_Mag_Phase(MathWorks.MATLAB.NET.Arrays.MWArray data_in)
    {
      return mcr.EvaluateFunction("func_20Gsps_8GHz_TI_Mag_Phase", data_in);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the func_20Gsps_8GHz_TI_Mag_Phase MATLAB function.
    /// </summary>
    /// <remarks>A 
    /// <see cref="MWArray"/>
    /// is used for input and output to accomodate programs that pass data as strings.</remarks>
    /// <returns>An array of length "numArgsOut" containing the output 
    /// arguments.</returns>
    /// 
    public MathWorks.MATLAB.NET.Arrays.MWArray[] func_20Gsps_8GHz_TI_Mag_Phase(int numArgsOut)
    {
      // The returned array holds numArgsOut outputs, in the routine's output order.
      return mcr.EvaluateFunction(numArgsOut, "func_20Gsps_8GHz_TI_Mag_Phase", new MWArray[]{});
    }


    /// <summary>
    /// Provides the standard 1-input interface to the func_20Gsps_8GHz_TI_Mag_Phase MATLAB function.
    /// </summary>
    /// <remarks>A 
    /// <see cref="MWArray"/>
    /// is used for input and output to accomodate programs that pass data as strings.</remarks>
    /// <param name="data_in">
    /// <para>
    /// </para>
    /// <para>
    /// </para>
    /// <para>
    /// Input matrices are expected to be in MATLAB&reg; readable form.
    /// </para>
    /// <para>
    /// For information regarding valid input formats and ranges, 
    /// refer to the help text of the original MATLAB function.
    /// </para>
    /// </param>
    /// <returns>An array of length "numArgsOut" containing the output 
    /// arguments.</returns>
    /// 
    public MathWorks.MATLAB.NET.Arrays.MWArray[] func_20Gsps_8GHz_TI_Mag_Phase(int numArgsOut, MathWorks.MATLAB.NET.Arrays.MWArray data_in)
    {
      // Inputs are passed positionally, so data_in is always the routine's first argument.
      return mcr.EvaluateFunction(numArgsOut, "func_20Gsps_8GHz_TI_Mag_Phase", data_in);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the func_20Gsps_8GHz_TI_Mag_Phase MATLAB function.
    /// </summary>
    /// <param name="data_in">
    /// <para>
    /// </para>
    /// <para>
    /// Input matrices are expected to be in MATLAB&reg; readable form.
    /// </para>
    /// <para>
    /// For information regarding valid input formats and ranges, 
    /// refer to the help text of the original MATLAB function.
    /// </para>
    /// </param>
    /// <returns>An MWArray containing the first output argument.</returns>
    /// 
    public MathWorks.MATLAB.NET.Arrays.MWArray func_20Gsps_8GHz_TI_Mag_Phase(MathWorks.MATLAB.NET.Arrays.MWArray data_in, MathWorks.MATLAB.NET.Arrays.MWArray filter_coe_loc)
    {
      // filter_coe_loc is passed as the routine's second positional argument.
      return mcr.EvaluateFunction("func_20Gsps_8GHz_TI_Mag_Phase", data_in, filter_coe_loc);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the func_20Gsps_8GHz_TI_Mag_Phase MATLAB function.
    /// </summary>
    /// <param name="data_in">
    /// <para>
    /// </para>
    /// <para>
    /// </para>
    /// <para>
    /// Input matrices are expected to be in MATLAB&reg; readable form.
    /// </para>
    /// <para>
    /// For information regarding valid input formats and ranges, 
    /// refer to the help text of the original MATLAB function.
    /// </para>
    /// </param>
    /// <returns>An array of length "numArgsOut" containing the output 
    /// arguments.</returns>
    /// 
    public MathWorks.MATLAB.NET.Arrays.MWArray[] func_20Gsps_8GHz_TI_Mag_Phase(int numArgsOut, MathWorks.MATLAB.NET.Arrays.MWArray data_in, MathWorks.MATLAB.NET.Arrays.MWArray filter_coe_loc)
    {
      return mcr.EvaluateFunction(numArgsOut, "func_20Gsps_8GHz_TI_Mag_Phase", data_in, filter_coe_loc);
    }


    /// <summary>
    /// Provides an interface for the func_20Gsps_8GHz_TI_Mag_Phase function in which the input and output
    /// arguments are specified as an array of MWArrays.
    /// </summary>
    /// <param name="numArgsOut">Determines the number of named output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    /// 
      public void func_20Gsps_8GHz_TI_Mag_Phase(int numArgsOut, ref MathWorks.MATLAB.NET.Arrays.MWArray[] argsOut, MathWorks.MATLAB.NET.Arrays.MWArray[] argsIn)
      {
          // The argument order here differs from the other overloads, with the name first. The
          // outputs are written into argsOut, which is passed by reference.
          mcr.EvaluateFunction("func_20Gsps_8GHz_TI_Mag_Phase",numArgsOut, ref  argsOut, argsIn);
      }


    /// <summary>
    /// This method will cause a MATLAB figure window to behave like a modal dialog box.
    /// It method will not return until all the figure windows associated with this
    /// component have been closed.
    /// </summary>
    /// <remarks>
    /// An example of when this method is needed is:
    /// <list type="bullet">
    /// <item>
    /// Inside a C# program, 
    /// <list type="bullet">
    /// <item>Create a MATLAB figure window using a component (via a call to a function in the MATLAB Library, probably)</item>
    /// <item>Have the C# program immediately call WaitForFiguresToDie</item>
    /// </list></item>
    /// </list>
    /// 
    /// This method is not needed when a MATLAB function is called from
    /// a C# Console application.
    /// </remarks>
    public void WaitForFiguresToDie()
    {
      // This blocks the calling thread until every figure window from this runtime is closed.
      mcr.WaitForFiguresToDie();
    }



    #endregion // Methods

    #region Class Members

    /// <summary>
    /// This is non-null whenever an instance exists, because the constructor throws if startup left
    /// it unset.
    /// </summary>
    private static MathWorks.MATLAB.NET.Utility.MWMCR mcr= null;

    /// <summary>
    /// This stays null only when the runtime was created successfully.
    /// </summary>
    private static System.Exception ex_= null;

    private bool disposed= false;

    #endregion // Class Members
  }
}
