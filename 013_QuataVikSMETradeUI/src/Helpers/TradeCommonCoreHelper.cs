/*
 * Checks dates against a working period built from parameters, choosing one of three sources:
 * today only when current-date mode is on, a user period from DateBegin and DateEnd, or the
 * general DateBegin and DateEnd values stored as YYYYMMDD. CheckWorkingPeriod relies on
 * GetWorkingPeriod for the bounds and reports a date outside them as a RESTException.
 */
using System;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common.Parameters;

namespace QuataVik.SME.Trade.UI.Helpers;

public class TradeCommonCoreHelper : CommonCoreHelper
{
    public override void CheckWorkingPeriod(DateOnly currentDate, string? controlName = null)
    {
        // DateOnly.MinValue stands for an empty date and is rejected before the period is read.
        if (currentDate == DateOnly.MinValue)
        {
            throw new ASException(string.Format(Resources.FieldIsEmpty, Resources.DateWord), controlName);
        }

        var workingPeriod = GetWorkingPeriod();
        // Both bounds are inclusive: with a period from day 1 to day 31, days 1 and 31 both pass.
        if (currentDate > workingPeriod.EndDate || currentDate < workingPeriod.StartDate)
        {
            // User and current-date periods get a message that also names the logged-in user.
            if (workingPeriod.IsUserPeriod || workingPeriod.IsUseCurrentDate)
            {
                throw new RESTException(
                    string.Format(
                        Resources.ErrDateNotInUserPeriod,
                        Settings.LoginService.UserName,
                        workingPeriod.StartDate.FormatDDMMYY(),
                        workingPeriod.EndDate.FormatDDMMYY()),
                    controlName);
            }

            throw new RESTException(
                string.Format(
                    Resources.ErrDateIsNotInPeriod,
                    workingPeriod.StartDate.FormatDDMMYY(),
                    workingPeriod.EndDate.FormatDDMMYY()),
                controlName);
        }
    }

    public override WorkingPeriod GetWorkingPeriod()
    {
        var workingPeriod = new WorkingPeriod();

        DateOnly? dateBegin;
        try
        {
            dateBegin = Settings.ParametersService.DateBegin();
        }
        catch (Exception)
        {
            // If reading DateBegin throws, today is used, which still makes the period a user
            // period starting today.
            dateBegin = DateTime.Today.ToDateOnly();
        }

        try
        {
            workingPeriod.IsUseCurrentDate = Settings.ParametersService.UseCurrentDateInDocs();
        }
        catch (Exception)
        {
            workingPeriod.IsUseCurrentDate = false;
        }
        
        workingPeriod.IsUserPeriod = dateBegin is not null;

        // Current-date mode wins over a user period when both are set.
        if (workingPeriod.IsUseCurrentDate)
        {
            workingPeriod.StartDate = DateTime.Today.ToDateOnly();
            workingPeriod.EndDate = workingPeriod.StartDate;
        }
        else if (workingPeriod.IsUserPeriod)
        {
            workingPeriod.StartDate = dateBegin!.Value;
            try
            {
                // A null DateEnd makes .Value throw, so it falls back to today just like a failing
                // read.
                workingPeriod.EndDate = Settings.ParametersService.DateEnd()!.Value;
            }
            catch (Exception)
            {
                workingPeriod.EndDate = DateTime.Today.ToDateOnly();
            }
        }
        else
        {
            workingPeriod.StartDate = Settings.ParametersService.GetGeneralValue(Definitions.DateBegin.Id).YYYYMMDDToDateOnly();
            workingPeriod.EndDate = Settings.ParametersService.GetGeneralValue(Definitions.DateEnd.Id).YYYYMMDDToDateOnly();
        }

        return workingPeriod;
    }
}
