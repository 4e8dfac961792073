using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using QuataVik.SME.Client.Models;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.StringResources;
using QuataVik.SME.Common.MetaData.Tree;

namespace QuataVik.SME.Client
{
    /// <summary>
    /// Synchronous wrapper for the Extensions controller. Every route is a fixed
    /// "/api/Extensions/..." literal, and the constructor is internal, so instances are created
    /// inside this assembly.
    /// </summary>
    public class ExtensionsRoutes 
    {
        private readonly ApiClient _client;

        internal ExtensionsRoutes(ApiClient client)
        {
            _client = client;
        }

        /// <meta category="Работа с обработками" maintype="ExtensionsController" />
        
        /// <summary>
        /// Загрузка обработки
        /// </summary>
        /// <param name="name"></param>
        /// <returns>Определение обработки заданного типа</returns>
        public System.String LoadAWP(System.String name)
        {
            var urlQuery = new UrlQuery();
            // The third argument is false for every string name or group in this class, while the
            // Boolean "value" parameters use the two-argument overload.
            urlQuery.Add("name", name, false);
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/AWP/Load", urlQuery);

            return _client.Execute<string>(HttpMethod.Get,urlBuilder.ToString());
        }

        /// <summary>
        /// Сохранение обработки в базе данных
        /// </summary>
        /// <param name="definition"></param>
        /// <returns></returns>
        public void StoreAWP(AWPDefinition definition)
        {
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/AWP/Store");

            // The definition object is sent as the POST body. Nothing is returned, so failures can
            // only surface from Execute itself.
            _client.Execute(HttpMethod.Post, urlBuilder.ToString(), definition);
        }

        /// <summary>
        /// Удаление обработки из базы данных
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public void DeleteAWP(System.String name)
        {
            var urlQuery = new UrlQuery();
            urlQuery.Add("name", name, false);
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/AWP/Delete", urlQuery);

            // The name travels in the query string, and the DELETE request carries no body.
            _client.Execute(HttpMethod.Delete, urlBuilder.ToString());
        }

        /// <summary>
        /// Загрузка пользовательского скрипта
        /// </summary>
        /// <param name="name"></param>
        /// <returns>Определение серверного скрипта на языке програмирования BL заданного типа</returns>
        public System.String LoadUserScript(System.String name)
        {
            var urlQuery = new UrlQuery();
            urlQuery.Add("name", name, false);
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/UserScript/Load", urlQuery);

            return _client.Execute<string>(HttpMethod.Get,urlBuilder.ToString());
        }

        /// <summary>
        /// Сохранение пользовательского скрипта в базе данных
        /// </summary>
        /// <param name="definition"></param>
        /// <returns></returns>
        public void StoreUserScript(UserScriptDefinition definition)
        {
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/UserScript/Store");

            _client.Execute(HttpMethod.Post, urlBuilder.ToString(), definition);
        }

        /// <summary>
        /// Удаление пользовательского скрипта из базы данных
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public void DeleteUserScript(System.String name)
        {
            var urlQuery = new UrlQuery();
            urlQuery.Add("name", name, false);
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/UserScript/Delete", urlQuery);

            _client.Execute(HttpMethod.Delete, urlBuilder.ToString());
        }

        /// <meta category="Работа с настраиваемыми списками" maintype="ExtensionsController" />
        
        /// <summary>
        /// Загрузка настраиваемого списка
        /// </summary>
        /// <param name="group"></param>
        /// <param name="name"></param>
        /// <returns>Определение настраиваемого списка заданного типа</returns>
        public System.String LoadDVD(System.String group, System.String name)
        {
            // Both group and name are needed to identify a list. The parameter order here is group
            // then name, while DeleteDVD and the change calls add name first.
            var urlQuery = new UrlQuery();
            urlQuery.Add("group", group, false);
            urlQuery.Add("name", name, false);
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/DVD/Load", urlQuery);

            return _client.Execute<string>(HttpMethod.Get,urlBuilder.ToString());
        }

        /// <summary>
        /// Загрузка настраиваемого списка по умолчанию
        /// </summary>
        /// <param name="group"></param>
        /// <returns>Определение настраиваемого списка заданного типа</returns>
        public System.String LoadDefaultDVD(System.String group)
        {
            var urlQuery = new UrlQuery();
            urlQuery.Add("group", group, false);
            // Only group is sent. Choosing which definition is the default happens on the server.
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/DVD/LoadDefault", urlQuery);

            return _client.Execute<string>(HttpMethod.Get,urlBuilder.ToString());
        }

        /// <summary>
        /// Загрузка всех настраиваемых списков заданного типа
        /// </summary>
        /// <param name="group"></param>
        /// <returns>Список определений настраиваемых списков заданного типа</returns>
        public System.Collections.Generic.List<System.String> LoadDVDs(System.String group)
        {
            var urlQuery = new UrlQuery();
            urlQuery.Add("group", group, false);
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/DVD/LoadList", urlQuery);

            // Returns the definitions as raw strings, one per list in the group.
            return _client.Execute<System.Collections.Generic.List<string>>(HttpMethod.Get,urlBuilder.ToString());
        }

        /// <summary>
        /// Сохранение настраиваемого списка в базе данных
        /// </summary>
        /// <param name="definition"></param>
        /// <returns></returns>
        public void StoreDVD(DataViewDefinition definition)
        {
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/DVD/Store");

            _client.Execute(HttpMethod.Post, urlBuilder.ToString(), definition);
        }

        /// <summary>
        /// Удаление настраиваемого списка из базы данных
        /// </summary>
        /// <param name="group"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public void DeleteDVD(System.String group, System.String name)
        {
            // The query order is name then group, the reverse of LoadDVD. The parameters are
            // named, so the order only affects the URL text.
            var urlQuery = new UrlQuery();
            urlQuery.Add("name", name, false);
            urlQuery.Add("group", group, false);
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/DVD/Delete", urlQuery);

            _client.Execute(HttpMethod.Delete, urlBuilder.ToString());
        }

        /// <summary>
        /// Обновление информации о последнем запуске
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public void DVDUpdateLastExecDate(System.String name)
        {
            var urlQuery = new UrlQuery();
            urlQuery.Add("name", name, false);
            // Only name is sent, with no group, unlike the other DVD operations. This
            // state-changing call uses GET.
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/DVD/UpdateLastExecDate", urlQuery);

            _client.Execute(HttpMethod.Get, urlBuilder.ToString());
        }

        /// <summary>
        /// Обновление состояния доступности
        /// </summary>
        /// <param name="group"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public void DVDChangeEnabled(System.String group, System.String name, System.Boolean value)
        {
            var urlQuery = new UrlQuery();
            urlQuery.Add("name", name, false);
            urlQuery.Add("group", group, false);
            // The Boolean is passed without the third flag that the string parameters use.
            urlQuery.Add("value", value);
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/DVD/ChangeEnabled", urlQuery);

            // This state change is sent as GET, not POST.
            _client.Execute(HttpMethod.Get, urlBuilder.ToString());
        }

        /// <summary>
        /// Обновление состояния признака по умолчанию
        /// </summary>
        /// <param name="group"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public void DVDChangeDefault(System.String group, System.String name, System.Boolean value)
        {
            var urlQuery = new UrlQuery();
            urlQuery.Add("name", name, false);
            urlQuery.Add("group", group, false);
            urlQuery.Add("value", value);
            // Sets or clears the default flag for one list, using GET with the value in the query
            // string.
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/DVD/ChangeDefault", urlQuery);

            _client.Execute(HttpMethod.Get, urlBuilder.ToString());
        }

        /// <meta category="Работа с деревьями представлений" maintype="ExtensionsController" />
        
        /// <summary>
        /// Сохранение дерева
        /// </summary>
        /// <param name="definition"></param>
        /// <returns></returns>
        public void StoreTree(TreeDefinition definition)
        {
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/Tree/Store");

            _client.Execute(HttpMethod.Post, urlBuilder.ToString(), definition);
        }

        /// <summary>
        /// Удаление дерева
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public void DeleteTree(System.String name)
        {
            var urlQuery = new UrlQuery();
            urlQuery.Add("name", name, false);
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/Tree/Delete", urlQuery);

            _client.Execute(HttpMethod.Delete, urlBuilder.ToString());
        }

        /// <summary>
        /// Загрузка определения дерева
        /// </summary>
        /// <param name="name"></param>
        /// <returns>Дерево представления</returns>
        public System.String LoadTreeXml(System.String name)
        {
            var urlQuery = new UrlQuery();
            urlQuery.Add("name", name, false);
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/Tree/LoadXml", urlQuery);

            // Returns the tree definition as an XML string. GetTreeDefinition returns a typed
            // TreeDefinition instead.
            return _client.Execute<string>(HttpMethod.Get,urlBuilder.ToString());
        }

        /// <summary>
        /// Сохранение расширения дерева
        /// </summary>
        /// <param name="model"></param>
        /// <returns>Модель представления расширения</returns>
        public void StoreTreeExtensionXml(TreeExtensionModel model)
        {
            // Store and delete share this path and differ only by HTTP method: POST here, DELETE
            // in DeleteExtension.
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/Tree/Extension");

            _client.Execute(HttpMethod.Post, urlBuilder.ToString(), model);
        }

        /// <summary>
        /// Получить дефайн дерева на основе дефолтного дерева и все его расширениями для данной роли и приложения
        /// </summary>
        /// <param name="request">Модель запроса на получение дефайна дерева</param>
        /// <returns>Дефайн дерева</returns>
        public TreeDefinition GetTreeDefinition(TreeDefinitionRequestModel request)
        {
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/Tree");

            // Uses POST with a body model rather than a query string, even though it only reads a
            // definition.
            return _client.Execute<TreeDefinition>(HttpMethod.Post, urlBuilder.ToString(), request);
        }

        /// <summary>
        /// Удалить расширение дерева
        /// </summary>
        /// <param name="model">Модель удаляемого расширения</param>
        /// <returns></returns>
        public void DeleteExtension(TreeExtensionModel model)
        {
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/Tree/Extension");

            // A DELETE request that carries a JSON body, unlike the other deletes, which pass a
            // name in the query string.
            _client.Execute(HttpMethod.Delete, urlBuilder.ToString(), model);
        }

        /// <meta category="Работа с ресурсами" maintype="ExtensionsController" />
        
        /// <summary>
        /// Получить ресурс
        /// </summary>
        /// <param name="request">Модель запроса</param>
        /// <returns>Искомый ресурс</returns>
        public StringResource LoadResource(StringResourceRequest request)
        {
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/Resources/Load");

            // Lookup is a POST with a request model, so the selection criteria travel in the body.
            return _client.Execute<StringResource>(HttpMethod.Post, urlBuilder.ToString(), request);
        }

        /// <summary>
        /// Сохранить ресурс
        /// </summary>
        /// <param name="resources"></param>
        /// <returns></returns>
        public void StoreResources(System.Collections.Generic.List<StringResource> resources)
        {
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/Resources/Store");

            // Sends the whole list in one request. An empty list is still posted.
            _client.Execute(HttpMethod.Post, urlBuilder.ToString(), resources);
        }

        /// <summary>
        /// Обновить значение заданного ресурса
        /// </summary>
        /// <param name="resources"></param>
        /// <returns></returns>
        public void UpdateResource(StringResource resources)
        {
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/Resources/Update");

            // Takes a single resource, despite the plural parameter name, and posts it to the
            // Update route.
            _client.Execute(HttpMethod.Post, urlBuilder.ToString(), resources);
        }

        /// <summary>
        /// Удалить ресурс
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public void DeleteResource(System.String name)
        {
            var urlQuery = new UrlQuery();
            urlQuery.Add("name", name, false);
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/Resources/Delete", urlQuery);

            _client.Execute(HttpMethod.Delete, urlBuilder.ToString());
        }

        /// <meta category="Работа с контекстными функциями" maintype="ExtensionsController" />
        
        /// <summary>
        /// Загрузка контекстной функции
        /// </summary>
        /// <param name="group"></param>
        /// <param name="name"></param>
        /// <returns>Определение контекстной функции заданного типа</returns>
        public System.String LoadContextFunction(System.String group, System.String name)
        {
            var urlQuery = new UrlQuery();
            // name is added before group. LoadDVD adds them the other way round, which only
            // changes the URL text.
            urlQuery.Add("name", name, false);
            urlQuery.Add("group", group, false);
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/CF/Load", urlQuery);

            return _client.Execute<string>(HttpMethod.Get, urlBuilder.ToString());
        }

        /// <summary>
        /// Загрузка всех контекстных функций
        /// </summary>
        /// <param name="group"></param>
        /// <returns>Список определений контекстных функций</returns>
        public System.Collections.Generic.List<System.String> LoadContextFunctions(System.String group)
        {
            var urlQuery = new UrlQuery();
            urlQuery.Add("group", group, false);
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/CF/LoadList", urlQuery);

            // Like LoadDVDs, this returns raw definition strings for every context function in the
            // group.
            return _client.Execute<System.Collections.Generic.List<string>>(HttpMethod.Get, urlBuilder.ToString());
        }

        /// <summary>
        /// Сохранение контекстной функции в базе данных
        /// </summary>
        /// <param name="definition"></param>
        /// <returns></returns>
        public void StoreContextFunction(ContextFunctionDefinition definition)
        {
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/CF/Store");

            _client.Execute(HttpMethod.Post, urlBuilder.ToString(), definition);
        }

        /// <summary>
        /// Удаление контекстной функции из базы данных
        /// </summary>
        /// <param name="group"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public void DeleteContextFunction(System.String group, System.String name)
        {
            var urlQuery = new UrlQuery();
            urlQuery.Add("name", name, false);
            urlQuery.Add("group", group, false);
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/CF/Delete", urlQuery);

            _client.Execute(HttpMethod.Delete, urlBuilder.ToString());
        }

        /// <summary>
        /// Обновление состояния доступности
        /// </summary>
        /// <param name="group"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public void ContextFunctionChangeEnabled(System.String group, System.String name, System.Boolean value)
        {
            var urlQuery = new UrlQuery();
            urlQuery.Add("name", name, false);
            urlQuery.Add("group", group, false);
            // The Boolean uses the two-argument Add, and the enabled state changes through a GET
            // request.
            urlQuery.Add("value", value);
            var urlBuilder = _client.CreateURLBuilder("/api/Extensions/CF/ChangeEnabled", urlQuery);

            _client.Execute(HttpMethod.Get, urlBuilder.ToString());
        }
    }
}
