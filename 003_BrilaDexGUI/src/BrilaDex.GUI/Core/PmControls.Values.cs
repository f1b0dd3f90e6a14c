/*
 * Reads, writes and converts the numeric values of registered controls, which are looked up by
 * CompositeID in a dictionary, and prepares control lists once a connection reports which controls
 * are in use. Value reads and writes go through a reader-writer lock that the static constructor
 * creates. Controls of type CouplingImage are turned away before the lock is taken.
 * GetConvertedValue passes GetValue's result to ConvertControlValue, which rounds converted
 * distances with RoundDistanceValue. On connection, the ID set is stored, the demo-mode and
 * homing-dependent lists are filled, the shared visual state is fetched, controls are reset, and
 * Initialized is raised, in that order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;
using static BrilaDex.GUI.Shared.Enumerations.PMControlType;
using static BrilaDex.GUI.Constants.PMConstants;
using static BrilaDex.GUI.Shared.Models.CompositeID;
using static BrilaDex.GUI.Shared.Models.PMID;
using static BrilaDex.GUI.Shared.Helpers.ExtensionMethods;

namespace BrilaDex.GUI.Core
{
    /// <summary>
    /// Множество методов работы с элементами контроля
    /// </summary>
    public sealed partial class PmControls
    {
        /// <summary>
        /// Конструктор класса
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PmControls()
        {
            // Locks assigned in a static constructor are static, so every PmControls instance
            // shares the same value lock and state lock.
            _controlsValueLocker = new ReaderWriterLockSlim();
            _controlsStateLocker = new ReaderWriterLockSlim();
        }

        #region Методы работы с элементами контроля

        /// <summary>
        /// Метод получения значения необходимого элемента контроля
        /// </summary>
        /// <param name="id">Композитный идентификатор элемента контроля</param>
        /// <returns>Значение элемента контроля</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetValue(CompositeID id)
        {
            // CouplingImage controls return -1 without taking the lock, the same result as an
            // unknown ID, so callers cannot tell the two cases apart.
            if (id.ControlType == CouplingImage)
            {
                return -1;
            }
            // A read lock lets several threads read values at once while excluding SetValue, which
            // takes the write lock.
            _controlsValueLocker.EnterReadLock();
            IControl control;
            // An ID missing from _availableControls yields -1 rather than an exception.
            double result = _availableControls.TryGetValue(id, out control) ?
                GetControlValue(control) : -1;
            _controlsValueLocker.ExitReadLock();
            return result;
        }

        /// <summary>
        /// Метод установки значения необходимого элемента контроля
        /// </summary>
        /// <param name="id">Композитный идентификатор элемента контроля</param>
        /// <param name="controlValue">Значение</param>
        /// <returns>Индикатор успешности операции</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetValue(CompositeID id, double controlValue)
        {
            bool result;
            // CouplingImage controls are rejected before locking, so SetValue reports false for
            // them just as for unknown IDs.
            if (id.ControlType == CouplingImage)
            {
                return false;
            }
            // The write lock blocks readers and other writers, so GetValue never sees a value
            // partway through a SetValue call.
            _controlsValueLocker.EnterWriteLock();
            result = false;
            IControl control;
            // Only a registered ID is written and reported as true; an unknown ID leaves the
            // controls untouched and returns false.
            if (_availableControls.TryGetValue(id, out control))
            {
                SetControlValue(control, controlValue);
                result = true;
            }
            _controlsValueLocker.ExitWriteLock();
            return result;
        }

        /// <summary>
        /// Метод получения значения необходимого элемента контроля в нужных единицах
        /// </summary>
        /// <param name="from">Единицы объекта</param>
        /// <param name="to">Единицы результата</param>
        /// <param name="id">Композитный идентификатор элемента контроля</param>
        /// <returns>Значение элемента контроля в нужных единицах</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetConvertedValue(DistanceUnits from, DistanceUnits to, CompositeID id)
        {
            // The -1 that GetValue returns for a missing or CouplingImage control is converted
            // like any other value, so after a change of units the result is generally no longer
            // -1.
            return ConvertControlValue(from, to, GetValue(id));
        }

        /// <summary>
        /// Метод пересчёта в другие единицы измерения
        /// </summary>
        /// <param name="from">Единицы объекта</param>
        /// <param name="to">Единицы результата</param>
        /// <param name="value">Значение</param>
        /// <param name="inversed">Индикатор необходимости обратного перевода</param>
        /// <returns>Значение в нужных единицах</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double ConvertControlValue(DistanceUnits from, DistanceUnits to, double value, bool inversed = false)
        {
            // The outer switch picks the target unit and the inner switch picks the source unit.
            // Same-unit pairs return the value unrounded; only real conversions pass through
            // RoundDistanceValue. Unknown enum values in either position throw
            // ArgumentOutOfRangeException.
            switch (to)
            {
                case DistanceUnits.Mm:
                    switch (from)
                    {
                        case DistanceUnits.Inch:
                            // Inch to Mm multiplies by InchToMmMultiplier, and Mm to Inch below
                            // divides by it, so the two directions are inverses apart from
                            // rounding.
                            return RoundDistanceValue(value * InchToMmMultiplier);
                        case DistanceUnits.Mm:
                            return value;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(from), from, null);
                    }

                case DistanceUnits.Inch:
                    switch (from)
                    {
                        case DistanceUnits.Inch:
                            return value;
                        case DistanceUnits.Mm:
                            return RoundDistanceValue(value / InchToMmMultiplier);
                        default:
                            throw new ArgumentOutOfRangeException(nameof(from), from, null);
                    }

                // For the combined InchMm target the source unit only has to be Inch or Mm; which
                // of the two it is does not change the result. The inversed flag alone picks the
                // direction: false multiplies (inch to mm), true divides (mm to inch).
                case DistanceUnits.InchMm:
                    switch (from)
                    {
                        case DistanceUnits.Inch:
                        case DistanceUnits.Mm:
                            return inversed
                                ? RoundDistanceValue(value / InchToMmMultiplier)
                                : RoundDistanceValue(value * InchToMmMultiplier);
                        default:
                            throw new ArgumentOutOfRangeException(nameof(from), from, null);
                    }

                default:
                    throw new ArgumentOutOfRangeException(nameof(to), to, null);
            }
        }

        /// <summary>
        /// Метод округления значения расстояния до разрешения интерпретатора, 
        /// без него некоторые функции могут работать некорректно, учитывая погрешность работы с типом double
        /// </summary>
        /// <param name="d">Значение расстояния</param>
        /// <returns>Округленное значение</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double RoundDistanceValue(double d)
        {
            // The value is first rounded to DistancePrecision digits only to measure how close it
            // lies to that grid. Math.Round with a digit count uses midpoint-to-even rounding.
            double rounded = Math.Round(d, DistancePrecision);
            // If the rounding error is not below InterpreterPrecision, the input comes back
            // unchanged. A NaN input also fails this comparison and is returned as is.
            if (!(Math.Abs(d - rounded) < InterpreterPrecision))
            {
                return d;
            }
            // Otherwise the final result is rounded to InterpreterPrecision digits, which the
            // digit argument of Math.Round requires to be an integer count.
            return Math.Round(d, InterpreterPrecision);
        }
        #endregion

        #region Обработчики событий

        /// <summary>
        /// Актуализация после подключения
        /// </summary>
        /// <param name="sender">Объект-источник</param>
        /// <param name="e">Данные события</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnConnected(object sender, EventArgs<HashSet<CompositeID>> e)
        {
            // A null ID set is ignored: nothing is stored, the lists are not filled, and
            // Initialized is not raised.
            if (e.Data == null)
            {
                return;
            }
            // The set of used control IDs is stored before anything else, so that the steps below
            // run against it.
            ControlsUsed = e.Data;
            // Заполнение списков элементов контроля ControlsEnabledInDemoMode и HomingDependentControls
            UpdateInitDependentControls();
            // The shared ClientVisualState is resolved from the default IoC container before
            // ResetControls(true) runs.
            _customVisual = SimpleIoc.Default.GetInstance<ClientVisualState>();
            ResetControls(true);
            // Initialized is raised last, so handlers see the used IDs stored, both lists filled
            // and the controls reset.
            Initialized.Raise(this);
        }

        /// <summary>
        /// Метод заполнения списков ControlsEnabledInDemoMode и HomingDependentControls
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateInitDependentControls()
        {
            // Список элементов контроля, которые активны в демо-режиме
            ControlsEnabledInDemoMode.Add(FilePathID);
            ControlsEnabledInDemoMode.Add(BtnNewGCodeID);
            ControlsEnabledInDemoMode.Add(BtnLoadGCodeID);
            ControlsEnabledInDemoMode.Add(BtnCloseGCodeID);
            ControlsEnabledInDemoMode.Add(BtnLoadRecentGCodeID);
            ControlsEnabledInDemoMode.Add(File3DPortID);
            ControlsEnabledInDemoMode.Add(FileGCodeInPortID);
            ControlsEnabledInDemoMode.Add(BtnEditGCodeID);
            ControlsEnabledInDemoMode.Add(FileGCodeOutPortID);
            ControlsEnabledInDemoMode.Add(BtnGCodeFirstLineID);
            ControlsEnabledInDemoMode.Add(BtnGCodeFastLineUpID);
            ControlsEnabledInDemoMode.Add(BtnGCodeOneLineUpID);
            ControlsEnabledInDemoMode.Add(BtnGCodeOneLineDownID);
            ControlsEnabledInDemoMode.Add(BtnGCodeFastLineDownID);
            ControlsEnabledInDemoMode.Add(BtnGCodeLastLineID);
            ControlsEnabledInDemoMode.Add(BtnSetCurrentLineToExecuteID);
            ControlsEnabledInDemoMode.Add(BtnGCodeExecuteLineID);
            ControlsEnabledInDemoMode.Add(BtnGCodeStartLineID);
            ControlsEnabledInDemoMode.Add(BtnGCodeReverseRunID);
            ControlsEnabledInDemoMode.Add(BtnCancelID);
            ControlsEnabledInDemoMode.Add(BtnGcodeRewindId);
            // Zeroing buttons for all ten axes are available in demo mode, together with the
            // G-code file and line navigation controls listed above.
            ControlsEnabledInDemoMode.Add(BtnZeroAllAxesID);
            ControlsEnabledInDemoMode.Add(BtnZeroXID);
            ControlsEnabledInDemoMode.Add(BtnZeroYID);
            ControlsEnabledInDemoMode.Add(BtnZeroZID);
            ControlsEnabledInDemoMode.Add(BtnZeroAID);
            ControlsEnabledInDemoMode.Add(BtnZeroBID);
            ControlsEnabledInDemoMode.Add(BtnZeroCID);
            ControlsEnabledInDemoMode.Add(BtnZeroUID);
            ControlsEnabledInDemoMode.Add(BtnZeroVID);
            ControlsEnabledInDemoMode.Add(BtnZeroWID);

            // Список элементов контроля, которые доступны только после хоуминга
            HomingDependentControls.Add(BtnMCoordID);
            // Homing-dependent buttons cover only the X, Y, Z, A and B axes, plus machine
            // coordinates and combined homing-and-zero.
            HomingDependentControls.Add(BtnHomingAndZeroID);
            HomingDependentControls.Add(BtnHomeXID);
            HomingDependentControls.Add(BtnHomeYID);
            HomingDependentControls.Add(BtnHomeZID);
            HomingDependentControls.Add(BtnHomeAID);
            HomingDependentControls.Add(BtnHomeBID);
        }
        #endregion
    }
}
