/*
 * Validation rules for WPF data binding that check text entered for numeric limits and device
 * tags. LimitWrapper holds a low and a high limit as dependency properties, plus a kind that says
 * which of the two bounds the validated field edits. LimitValidationRule first runs its base
 * min/max check, then parses the text and compares it with the opposite limit in its wrapper.
 * DeviceTagValidationRule first runs its base check, then adds one to BytesCount for every
 * occurrence of each listed character and rejects text whose total exceeds MaxBytesCount.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.Validation
{
  /// <summary>
  /// Derives from DependencyObject so the two limits are dependency properties and can be targets
  /// of bindings.
  /// </summary>
  class LimitWrapper : DependencyObject
  {
    /// <summary>
    /// Typed as object and cast to DependencyProperty on every access; both are set once by the
    /// static constructor.
    /// </summary>
    public static readonly object LowLimitProperty;
    public static readonly object HighLimitProperty;

    public double LowLimit
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get { return ( double ) GetValue( ( DependencyProperty ) LowLimitProperty ); }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set { SetValue( ( DependencyProperty ) LowLimitProperty, value ); }
    }

    public double HighLimit
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get { return ( double ) GetValue( ( DependencyProperty ) HighLimitProperty ); }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set { SetValue( ( DependencyProperty ) HighLimitProperty, value ); }
    }

    /// <summary>
    /// Kept in a plain field rather than a dependency property, so unlike the limits it cannot be a
    /// binding target.
    /// </summary>
    private LimitKind limitType;

    public LimitKind LimitType
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get { return limitType; }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set { limitType = value; }
    }

    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
    public LimitWrapper()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
    static LimitWrapper()
    {
      // Both limits default to NaN, and any comparison with NaN is false, so with the opposite
      // limit unset the range checks in Validate pass.
      LowLimitProperty = DependencyProperty.Register( ( string ) Strings.Get( 137668 ), typeof( double ), typeof( LimitWrapper ), new FrameworkPropertyMetadata( double.NaN ) );
      HighLimitProperty = DependencyProperty.Register( ( string ) Strings.Get( 137688 ), typeof( double ), typeof( LimitWrapper ), new FrameworkPropertyMetadata( double.NaN ) );
    }

    /// <summary>
    /// No member has the value zero, so an unset LimitType is default(LimitKind), which Validate
    /// rejects by throwing.
    /// </summary>
    internal enum LimitKind { Low = 1, High = 2 }
  }

  class LimitValidationRule : MinMaxDoubleValidationRule
  {
    /// <summary>
    /// Read once when the rule is constructed, so messages come from whichever dictionary was
    /// current at that moment.
    /// </summary>
    private readonly object dictionary = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<BrilaDex.GUI.Core.LocalizationManager>().CurrentDictionary;
    private LimitWrapper wrapper;

    public LimitWrapper Wrapper
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get { return wrapper; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set { wrapper = value; }
    }

    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
    public override ValidationResult Validate( object value, CultureInfo cultureInfo )
    {
      // The limit comparison runs only on text the base rule already accepted.
      ValidationResult result = base.Validate( value, cultureInfo );
      if ( !result.IsValid )
        return result;

      double number = HelperMethods.GetDouble( ( string ) value, 0d );

      // A low-limit field may not exceed the high limit, and a high-limit field may not fall below
      // the low limit; for example, entering 12 as the low limit while HighLimit is 10 fails
      // because 12 > 10.
      switch ( Wrapper.LimitType )
      {
        // Reached when no LimitType was assigned, so a misconfigured rule throws instead of
        // silently validating.
        case default( LimitWrapper.LimitKind ):
          throw new InvalidOperationException( ( string ) Strings.Get( 137710 ) );

        case LimitWrapper.LimitKind.Low:
          if ( number > Wrapper.HighLimit )
            return new ValidationResult( false, ( ( ResourceDictionary ) dictionary )[ Strings.Get( 137792 ) ] as string );
          return new ValidationResult( true, null );

        case LimitWrapper.LimitKind.High:
          if ( number < Wrapper.LowLimit )
            return new ValidationResult( false, ( ( ResourceDictionary ) dictionary )[ Strings.Get( 137856 ) ] as string );
          return new ValidationResult( true, null );

        // Covers integer values cast to LimitKind that match no named member.
        default:
          throw new ArgumentOutOfRangeException();
      }
    }
  }

  public class DeviceTagValidationRule : Utf8TextLengthValidationRule
  {
    /// <summary>
    /// Each occurrence of one of these characters adds one more to the byte count on top of the
    /// base rule's measure.
    /// </summary>
    readonly List<char> countedChars;

    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
    public override ValidationResult Validate( object value, CultureInfo cultureInfo )
    {
      string text = value as string;
      ValidationResult result = base.Validate( text, cultureInfo );
      if ( !result.IsValid )
        return result;

      // Null text that passed the base check is accepted without counting.
      if ( text == null )
        return new ValidationResult( true, null );

      // For example, with '&' listed, the text "a&b&" adds 2 to BytesCount.
      foreach ( char character in countedChars )
        BytesCount += CountOccurrences( text, character );

      if ( BytesCount > MaxBytesCount )
        return new ValidationResult( false, ( ( ResourceDictionary ) CurDict )[ Strings.Get( 137914 ) ] as string );

      return new ValidationResult( true, null );
    }

    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
    private static int CountOccurrences( string text, char character )
    {
      int count = 0;
      int index = 0;
      // Searching resumes one past each match, so every occurrence is counted once; for "a,,b" and
      // ',' the matches are at 1 and 2, giving 2.
      while ( ( index = text.IndexOf( character, index ) ) != -1 )
      {
        index++;
        count++;
      }
      return count;
    }
  }
}
