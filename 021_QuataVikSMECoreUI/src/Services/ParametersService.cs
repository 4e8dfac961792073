/*
 * Reads and writes typed parameters by converting between values and the strings handled by a few
 * abstract GetValue and SetValue members, which subclasses implement together with storage,
 * caching, bulk reads and writes, Clear and Refresh. Each typed getter reads the string through
 * Convertor, and most setters write through it. The CurrentUser variants fill in
 * Settings.LoginService.UserId, while the plain variants pass the caller's userId (-1 by default)
 * straight through. Print templates are ordinary string parameters stored under id 400 plus the
 * document type. The Async members run the synchronous calls on the caller's thread and return
 * already completed Tasks.
 */
using QuataVik.SME.Common.Constants;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Parameters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuataVik.SME.Common.Models.Parameter;

namespace QuataVik.SME.Core.UI.Services
{
    public abstract class ParametersService : IParametersService
    {
        #region "Get-Methods"

        /// <summary>
        /// Reads through the protected definition-based GetValue, whose lookup path the subclass
        /// decides, then converts the string to bool with Convertor.
        /// </summary>
        public bool GetBoolParam(ParameterDefinition<bool> definition, int userId = -1)
        {
            return Convertor.ConvertStringToBool(GetValue(definition, userId));
        }

        public bool GetBoolParamFromService(ParameterDefinition<bool> definition, int userId = -1)
        {
            // Unlike GetBoolParam, this goes through the id-based GetValue with fromCache false,
            // taking Id and UserParam from the definition cast to ParameterDefinition.
            return Convertor.ConvertStringToBool(GetValue(((ParameterDefinition)definition).Id, false, ((ParameterDefinition)definition).UserParam, userId));
        }

        public bool GetCurrentUserBoolParam(ParameterDefinition<bool> definition)
        {
            // Each CurrentUser getter is the plain getter with Settings.LoginService.UserId in
            // place of the -1 default, read at the moment of the call.
            return GetBoolParam(definition, Settings.LoginService.UserId);
        }

        public DateTime? GetCurrentUserDateParam(ParameterDefinition<DateTime?> definition)
        {
            return GetDateParam(definition, Settings.LoginService.UserId);
        }

        public DateOnly? GetCurrentUserDateOnlyParam(ParameterDefinition<DateOnly?> definition)
        {
            return GetDateOnlyParam(definition, Settings.LoginService.UserId);
        }

        public int GetCurrentUserIntegerParam(ParameterDefinition<int> definition)
        {
            return GetIntegerParam(definition, Settings.LoginService.UserId);
        }

        public decimal GetCurrentUserDecimalParam(ParameterDefinition<decimal> definition)
        {
            return GetDecimalParam(definition, Settings.LoginService.UserId);
        }

        public string GetCurrentUserStringParam(ParameterDefinition<string> definition)
        {
            return GetStringParam(definition, Settings.LoginService.UserId);
        }

        public string GetStringParam(ParameterDefinition<string> definition, int userId = -1)
        {
            return Convertor.ConvertStringToString(GetValue(definition, userId));
        }

        public DateTime? GetDateParam(ParameterDefinition<DateTime?> definition, int userId = -1)
        {
            return Convertor.ConvertStringToDate(GetValue(definition, userId));
        }

        public DateOnly? GetDateOnlyParam(ParameterDefinition<DateOnly?> definition, int userId = -1)
        {
            return Convertor.ConvertStringToDateOnly(GetValue(definition, userId));
        }

        public int GetIntegerParam(ParameterDefinition<int> definition, int userId = -1)
        {
            return Convertor.ConvertStringToInt(GetValue(definition, userId));
        }

        public decimal GetDecimalParam(ParameterDefinition<decimal> definition, int userId = -1)
        {
            return Convertor.ConvertStringToDecimal(GetValue(definition, userId));
        }

        /// <summary>
        /// Id-based read used by GetBoolParamFromService (fromCache false) and
        /// GetCurrentUserPrintTemplate (fromCache true, userParam false); what the flags do is up
        /// to the subclass.
        /// </summary>
        public abstract string GetValue(short id, bool fromCache, bool userParam, int userId = -1);

        /// <summary>
        /// Definition-based read behind every typed getter and GetValueAsync; outside callers reach
        /// it only through those members.
        /// </summary>
        protected abstract string GetValue(ParameterDefinition definition, int userId);
        public abstract string GetGeneralValue(short id);

        #endregion

        #region "Set-methods"
        /// <summary>
        /// Single write path: every typed setter turns its value into a string and ends here,
        /// passing userId and isDefault unchanged.
        /// </summary>
        public abstract void SetValue(short id, string value, int userId = -1, bool isDefault = false);
        /// <summary>
        /// isDefault defaults to true here, unlike the other typed setters, so a call that leaves
        /// it out writes with isDefault true; SetPrintTemplate passes false explicitly.
        /// </summary>
        public void SetStringParam(short parId, string parValue, int userId = -1, bool isDefault = true)
        {
            SetValue(parId, parValue, userId, isDefault);
        }

        public void SetDateParam(short parId, DateTime? parValue, int userId = -1, bool isDefault = false)
        {
            SetValue(parId, Convertor.ConvertDateToString(parValue), userId, isDefault);
        }

        public void SetDateOnlyParam(short parId, DateOnly? parValue, int userId = -1, bool isDefault = false)
        {
            SetValue(parId, Convertor.ConvertDateOnlyToString(parValue), userId, isDefault);
        }

        public void SetIntegerParam(short parId, int parValue, int userId = -1, bool isDefault = false)
        {
            // Int, bool and decimal are written with ToString rather than Convertor, so the stored
            // text is whatever ToString gives, for example true becomes "True".
            SetValue(parId, parValue.ToString(), userId, isDefault);
        }

        public void SetBoolParam(short parId, bool parValue, int userId = -1, bool isDefault = false)
        {
            SetValue(parId, parValue.ToString(), userId, isDefault);
        }

        public void SetDecimalParam(short parId, decimal parValue, int userId = -1, bool isDefault = false)
        {
            SetValue(parId, parValue.ToString(), userId, isDefault);
        }

        public void SetPrintTemplate(short docType, string parValue, int userId = -1)
        {
            // Print templates share the parameter id space at an offset of 400: docType 5 is
            // written under id 405. GetCurrentUserPrintTemplate must use the same offset to find
            // it.
            SetStringParam((short)(400 + docType), parValue, userId, false);
        }

        public string GetCurrentUserPrintTemplate(short docType)
        {
            // Reads id 400 + docType for the current user with fromCache true and userParam false;
            // docType 2 reads id 402.
            return Convertor.ConvertStringToString(GetValue((short)(400 + docType), true, false, Settings.LoginService.UserId));
        }

        #endregion "Set-methods"

        public abstract List<ParameterForUsersResponseModel> GetValuesForUsersFromService(short paramId);
        public abstract void SetValues(List<ParameterStoreRequestModel> requestModel);
        public abstract void SetCurrentUserValues(Dictionary<ParameterDefinition, string> values);

        public abstract void Clear();
        public abstract void Refresh();

        /// <summary>
        /// Returns id-to-value pairs; GetValuesAsync and GetGeneralValuesAsync turn these into
        /// response lists through ToResponse.
        /// </summary>
        public abstract Dictionary<short, string> GetValuesFromService(int userId = -1, bool alsoRoleParams = false);


        public abstract Dictionary<short, string> GetGeneralValuesFromService();

        #region New stand: the async calls answer through the calls above, on the caller's thread

        /// <summary>
        /// A two-argument call resolves to this overload because it needs no default filled in; it
        /// forwards an explicit -1 to the three-argument form.
        /// </summary>
        public void SetPrintTemplate(short docType, string parValue) => SetPrintTemplate(docType, parValue, -1);

        /// <summary>
        /// Each Set...Async runs its setter to completion before returning, so the write has
        /// happened when the call returns, and an exception leaves the call itself instead of being
        /// stored in the Task.
        /// </summary>
        public Task SetStringParamAsync(short parId, string parValue, int userId = -1, bool isDefault = true) => Done(() => SetStringParam(parId, parValue, userId, isDefault));
        public Task SetDateParamAsync(short parId, DateTime? parValue, int userId = -1, bool isDefault = false) => Done(() => SetDateParam(parId, parValue, userId, isDefault));
        public Task SetDateOnlyParamAsync(short parId, DateOnly? parValue, int userId = -1, bool isDefault = false) => Done(() => SetDateOnlyParam(parId, parValue, userId, isDefault));
        public Task SetIntegerParamAsync(short parId, int parValue, int userId = -1, bool isDefault = false) => Done(() => SetIntegerParam(parId, parValue, userId, isDefault));
        public Task SetBoolParamAsync(short parId, bool parValue, int userId = -1, bool isDefault = false) => Done(() => SetBoolParam(parId, parValue, userId, isDefault));
        public Task SetDecimalParamAsync(short parId, decimal parValue, int userId = -1, bool isDefault = false) => Done(() => SetDecimalParam(parId, parValue, userId, isDefault));
        public Task SetPrintTemplateAsync(short docType, string parValue) => Done(() => SetPrintTemplate(docType, parValue));

        /// <summary>
        /// Task.FromResult receives its argument only after the synchronous getter returns, so
        /// these reads also finish, or throw, before any Task exists.
        /// </summary>
        public Task<string> GetCurrentUserStringParamAsync(ParameterDefinition<string> definition) => Task.FromResult(GetCurrentUserStringParam(definition));
        public Task<DateTime?> GetCurrentUserDateParamAsync(ParameterDefinition<DateTime?> definition) => Task.FromResult(GetCurrentUserDateParam(definition));
        public Task<DateOnly?> GetCurrentUserDateOnlyParamAsync(ParameterDefinition<DateOnly?> definition) => Task.FromResult(GetCurrentUserDateOnlyParam(definition));
        public Task<int> GetCurrentUserIntegerParamAsync(ParameterDefinition<int> definition) => Task.FromResult(GetCurrentUserIntegerParam(definition));
        public Task<decimal> GetCurrentUserDecimalParamAsync(ParameterDefinition<decimal> definition) => Task.FromResult(GetCurrentUserDecimalParam(definition));
        public Task<bool> GetCurrentUserBoolParamAsync(ParameterDefinition<bool> definition) => Task.FromResult(GetCurrentUserBoolParam(definition));
        public Task<string> GetCurrentUserPrintTemplateAsync(short docType) => Task.FromResult(GetCurrentUserPrintTemplate(docType));
        public Task<string> GetStringParamAsync(ParameterDefinition<string> definition, int userId = -1) => Task.FromResult(GetStringParam(definition, userId));
        /// <summary>
        /// Public async route to the protected definition-based GetValue.
        /// </summary>
        public Task<string> GetValueAsync(ParameterDefinition parameterDefinition, int userId = -1) => Task.FromResult(GetValue(parameterDefinition, userId));
        public Task<List<ParameterForUsersResponseModel>> GetValuesForUsersAsync(short paramId) => Task.FromResult(GetValuesForUsersFromService(paramId));
        /// <summary>
        /// userId has no default here, unlike GetValuesFromService.
        /// </summary>
        public Task<List<ParameterResponseModel>> GetValuesAsync(int userId, bool alsoRoleParams = false) => Task.FromResult(ToResponse(GetValuesFromService(userId, alsoRoleParams)));
        public Task<List<ParameterResponseModel>> GetGeneralValuesAsync() => Task.FromResult(ToResponse(GetGeneralValuesFromService()));
        public Task SetValuesAsync(List<ParameterStoreRequestModel> parameters) => Done(() => SetValues(parameters));
        public Task SetValueAsync(short paramId, string paramValue, int userId = -1, bool isDefault = false) => Done(() => SetValue(paramId, paramValue, userId, isDefault));

        /// <summary>
        /// Runs the action inline; the method isn't async, so nothing is scheduled and any
        /// exception propagates straight to the caller.
        /// </summary>
        private static Task Done(Action action)
        {
            action();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Maps each entry to a response with Id from the key and Value from the value, in the
        /// dictionary's enumeration order; an empty dictionary gives an empty list.
        /// </summary>
        private static List<ParameterResponseModel> ToResponse(Dictionary<short, string> values) => values.Select(v => new ParameterResponseModel { Id = v.Key, Value = v.Value }).ToList();

        // Nothing in the program calls these, and no call above answers them.
        public Task<string> GetStringParamAsync(short parId, string defaultValue, bool fromCache = false, bool userParam = false, int userId = -1) => throw new NotSupportedException();
        /// <summary>
        /// Each of these throws NotSupportedException at the call itself rather than from an
        /// awaited Task, because none of them is async.
        /// </summary>
        public Task<string> GetValueFromParamsAsync(short id, bool fromCache, string defaultValue, bool userParam, int userId = -1) => throw new NotSupportedException();
        public Task SetUserValuesAsync(List<ParametrUpdateModel> updateParams) => throw new NotSupportedException();
        public Task SetUserValuesAsync(ParametrUpdateModel updateParam) => throw new NotSupportedException();
        public Task<bool> ExistAsync(short paramId) => throw new NotSupportedException();
        public Task<string> GetRoleValueAsync(int id, string roleCode) => throw new NotSupportedException();
        public Task SetRoleValueAsync(int id, string roleCode, string value) => throw new NotSupportedException();
        public Task DeleteParamFromDB(short parId) => throw new NotSupportedException();
        public int AnalyticsCount(short paramId) => throw new NotSupportedException();

        #endregion
    }
}
