namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.OddsCreator {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="OddsCreatorServiceSoapBinding", Namespace="http://oddscreator.vendor.example/")]
    public class OddsCreatorService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback getOutcomeTypeIdsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTennisSidebetsWithTournamentIdAndCategoryIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getGendersOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTournamentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getVolleySidebetsWithTournamentIdAndCategoryIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSidebetsWithTournamentIdAndCategoryIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSidebetsWithMatchidAndKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTennisSidebetsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTennisMatchInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSurfacesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSidebetsWithKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback getVolleySidebetsWithKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback getOddsTypeIdsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getVolleySidebetsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSidebetsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTennisSidebetsWithKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSidebetsWithMatchidOperationCompleted;
        
        private System.Threading.SendOrPostCallback getCategoriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSportsOperationCompleted;
        
        private System.Threading.SendOrPostCallback checkStatusOperationCompleted;
        
        public OddsCreatorService() {
            this.Url = "https://oddscreator.vendor.example:443/oddscreator";
        }
        
        public event getOutcomeTypeIdsCompletedEventHandler getOutcomeTypeIdsCompleted;
        
        public event getTennisSidebetsWithTournamentIdAndCategoryIdCompletedEventHandler getTennisSidebetsWithTournamentIdAndCategoryIdCompleted;
        
        public event getGendersCompletedEventHandler getGendersCompleted;
        
        public event getTournamentsCompletedEventHandler getTournamentsCompleted;
        
        public event getVolleySidebetsWithTournamentIdAndCategoryIdCompletedEventHandler getVolleySidebetsWithTournamentIdAndCategoryIdCompleted;
        
        public event getSidebetsWithTournamentIdAndCategoryIdCompletedEventHandler getSidebetsWithTournamentIdAndCategoryIdCompleted;
        
        public event getSidebetsWithMatchidAndKeyCompletedEventHandler getSidebetsWithMatchidAndKeyCompleted;
        
        public event getTennisSidebetsCompletedEventHandler getTennisSidebetsCompleted;
        
        public event getTennisMatchInfoCompletedEventHandler getTennisMatchInfoCompleted;
        
        public event getSurfacesCompletedEventHandler getSurfacesCompleted;
        
        public event getSidebetsWithKeyCompletedEventHandler getSidebetsWithKeyCompleted;
        
        public event getVolleySidebetsWithKeyCompletedEventHandler getVolleySidebetsWithKeyCompleted;
        
        public event getOddsTypeIdsCompletedEventHandler getOddsTypeIdsCompleted;
        
        public event getVolleySidebetsCompletedEventHandler getVolleySidebetsCompleted;
        
        public event getSidebetsCompletedEventHandler getSidebetsCompleted;
        
        public event getTennisSidebetsWithKeyCompletedEventHandler getTennisSidebetsWithKeyCompleted;
        
        public event getSidebetsWithMatchidCompletedEventHandler getSidebetsWithMatchidCompleted;
        
        public event getCategoriesCompletedEventHandler getCategoriesCompleted;
        
        public event getSportsCompletedEventHandler getSportsCompleted;
        
        public event checkStatusCompletedEventHandler checkStatusCompleted;
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://oddscreator.vendor.example/", ResponseNamespace="http://oddscreator.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public staticInfoData[] getOutcomeTypeIds(int sportId, int oddsTypeId) {
            object[] results = this.Invoke("getOutcomeTypeIds", new object[] {
                        sportId,
                        oddsTypeId});
            return ((staticInfoData[])(results[0]));
        }
        
        public System.IAsyncResult BegingetOutcomeTypeIds(int sportId, int oddsTypeId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getOutcomeTypeIds", new object[] {
                        sportId,
                        oddsTypeId}, callback, asyncState);
        }
        
        public staticInfoData[] EndgetOutcomeTypeIds(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((staticInfoData[])(results[0]));
        }
        
        public void getOutcomeTypeIdsAsync(int sportId, int oddsTypeId) {
            this.getOutcomeTypeIdsAsync(sportId, oddsTypeId, null);
        }
        
        public void getOutcomeTypeIdsAsync(int sportId, int oddsTypeId, object userState) {
            if ((this.getOutcomeTypeIdsOperationCompleted == null)) {
                this.getOutcomeTypeIdsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetOutcomeTypeIdsOperationCompleted);
            }
            this.InvokeAsync("getOutcomeTypeIds", new object[] {
                        sportId,
                        oddsTypeId}, this.getOutcomeTypeIdsOperationCompleted, userState);
        }
        
        private void OngetOutcomeTypeIdsOperationCompleted(object arg) {
            if ((this.getOutcomeTypeIdsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getOutcomeTypeIdsCompleted(this, new getOutcomeTypeIdsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://oddscreator.vendor.example/", ResponseNamespace="http://oddscreator.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public oddsTypeData[] getTennisSidebetsWithTournamentIdAndCategoryId(double homeOdds, double awayOdds, int gender, int bestOfSets, int surface, int categoryId, int tournamentId) {
            object[] results = this.Invoke("getTennisSidebetsWithTournamentIdAndCategoryId", new object[] {
                        homeOdds,
                        awayOdds,
                        gender,
                        bestOfSets,
                        surface,
                        categoryId,
                        tournamentId});
            return ((oddsTypeData[])(results[0]));
        }
        
        public System.IAsyncResult BegingetTennisSidebetsWithTournamentIdAndCategoryId(double homeOdds, double awayOdds, int gender, int bestOfSets, int surface, int categoryId, int tournamentId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTennisSidebetsWithTournamentIdAndCategoryId", new object[] {
                        homeOdds,
                        awayOdds,
                        gender,
                        bestOfSets,
                        surface,
                        categoryId,
                        tournamentId}, callback, asyncState);
        }
        
        public oddsTypeData[] EndgetTennisSidebetsWithTournamentIdAndCategoryId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((oddsTypeData[])(results[0]));
        }
        
        public void getTennisSidebetsWithTournamentIdAndCategoryIdAsync(double homeOdds, double awayOdds, int gender, int bestOfSets, int surface, int categoryId, int tournamentId) {
            this.getTennisSidebetsWithTournamentIdAndCategoryIdAsync(homeOdds, awayOdds, gender, bestOfSets, surface, categoryId, tournamentId, null);
        }
        
        public void getTennisSidebetsWithTournamentIdAndCategoryIdAsync(double homeOdds, double awayOdds, int gender, int bestOfSets, int surface, int categoryId, int tournamentId, object userState) {
            if ((this.getTennisSidebetsWithTournamentIdAndCategoryIdOperationCompleted == null)) {
                this.getTennisSidebetsWithTournamentIdAndCategoryIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTennisSidebetsWithTournamentIdAndCategoryIdOperationCompleted);
            }
            this.InvokeAsync("getTennisSidebetsWithTournamentIdAndCategoryId", new object[] {
                        homeOdds,
                        awayOdds,
                        gender,
                        bestOfSets,
                        surface,
                        categoryId,
                        tournamentId}, this.getTennisSidebetsWithTournamentIdAndCategoryIdOperationCompleted, userState);
        }
        
        private void OngetTennisSidebetsWithTournamentIdAndCategoryIdOperationCompleted(object arg) {
            if ((this.getTennisSidebetsWithTournamentIdAndCategoryIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTennisSidebetsWithTournamentIdAndCategoryIdCompleted(this, new getTennisSidebetsWithTournamentIdAndCategoryIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://oddscreator.vendor.example/", ResponseNamespace="http://oddscreator.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public staticInfoData[] getGenders() {
            object[] results = this.Invoke("getGenders", new object[0]);
            return ((staticInfoData[])(results[0]));
        }
        
        public System.IAsyncResult BegingetGenders(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getGenders", new object[0], callback, asyncState);
        }
        
        public staticInfoData[] EndgetGenders(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((staticInfoData[])(results[0]));
        }
        
        public void getGendersAsync() {
            this.getGendersAsync(null);
        }
        
        public void getGendersAsync(object userState) {
            if ((this.getGendersOperationCompleted == null)) {
                this.getGendersOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetGendersOperationCompleted);
            }
            this.InvokeAsync("getGenders", new object[0], this.getGendersOperationCompleted, userState);
        }
        
        private void OngetGendersOperationCompleted(object arg) {
            if ((this.getGendersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getGendersCompleted(this, new getGendersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://oddscreator.vendor.example/", ResponseNamespace="http://oddscreator.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public staticInfoData[] getTournaments(int categoryId) {
            object[] results = this.Invoke("getTournaments", new object[] {
                        categoryId});
            return ((staticInfoData[])(results[0]));
        }
        
        public System.IAsyncResult BegingetTournaments(int categoryId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTournaments", new object[] {
                        categoryId}, callback, asyncState);
        }
        
        public staticInfoData[] EndgetTournaments(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((staticInfoData[])(results[0]));
        }
        
        public void getTournamentsAsync(int categoryId) {
            this.getTournamentsAsync(categoryId, null);
        }
        
        public void getTournamentsAsync(int categoryId, object userState) {
            if ((this.getTournamentsOperationCompleted == null)) {
                this.getTournamentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTournamentsOperationCompleted);
            }
            this.InvokeAsync("getTournaments", new object[] {
                        categoryId}, this.getTournamentsOperationCompleted, userState);
        }
        
        private void OngetTournamentsOperationCompleted(object arg) {
            if ((this.getTournamentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTournamentsCompleted(this, new getTournamentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://oddscreator.vendor.example/", ResponseNamespace="http://oddscreator.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public oddsTypeData[] getVolleySidebetsWithTournamentIdAndCategoryId(int sportId, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] System.Nullable<int>[] oddsTypeIds, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, int gender, int topLeague, int categoryId, int tournamentId) {
            object[] results = this.Invoke("getVolleySidebetsWithTournamentIdAndCategoryId", new object[] {
                        sportId,
                        oddsTypeIds,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds,
                        gender,
                        topLeague,
                        categoryId,
                        tournamentId});
            return ((oddsTypeData[])(results[0]));
        }
        
        public System.IAsyncResult BegingetVolleySidebetsWithTournamentIdAndCategoryId(int sportId, System.Nullable<int>[] oddsTypeIds, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, int gender, int topLeague, int categoryId, int tournamentId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getVolleySidebetsWithTournamentIdAndCategoryId", new object[] {
                        sportId,
                        oddsTypeIds,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds,
                        gender,
                        topLeague,
                        categoryId,
                        tournamentId}, callback, asyncState);
        }
        
        public oddsTypeData[] EndgetVolleySidebetsWithTournamentIdAndCategoryId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((oddsTypeData[])(results[0]));
        }
        
        public void getVolleySidebetsWithTournamentIdAndCategoryIdAsync(int sportId, System.Nullable<int>[] oddsTypeIds, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, int gender, int topLeague, int categoryId, int tournamentId) {
            this.getVolleySidebetsWithTournamentIdAndCategoryIdAsync(sportId, oddsTypeIds, homeOdds, drawOdds, awayOdds, totalSpread, overOdds, underOdds, gender, topLeague, categoryId, tournamentId, null);
        }
        
        public void getVolleySidebetsWithTournamentIdAndCategoryIdAsync(int sportId, System.Nullable<int>[] oddsTypeIds, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, int gender, int topLeague, int categoryId, int tournamentId, object userState) {
            if ((this.getVolleySidebetsWithTournamentIdAndCategoryIdOperationCompleted == null)) {
                this.getVolleySidebetsWithTournamentIdAndCategoryIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetVolleySidebetsWithTournamentIdAndCategoryIdOperationCompleted);
            }
            this.InvokeAsync("getVolleySidebetsWithTournamentIdAndCategoryId", new object[] {
                        sportId,
                        oddsTypeIds,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds,
                        gender,
                        topLeague,
                        categoryId,
                        tournamentId}, this.getVolleySidebetsWithTournamentIdAndCategoryIdOperationCompleted, userState);
        }
        
        private void OngetVolleySidebetsWithTournamentIdAndCategoryIdOperationCompleted(object arg) {
            if ((this.getVolleySidebetsWithTournamentIdAndCategoryIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getVolleySidebetsWithTournamentIdAndCategoryIdCompleted(this, new getVolleySidebetsWithTournamentIdAndCategoryIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://oddscreator.vendor.example/", ResponseNamespace="http://oddscreator.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public oddsTypeData[] getSidebetsWithTournamentIdAndCategoryId(int sportId, int categoryId, int tournamentId, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] System.Nullable<int>[] oddsTypeIds, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds) {
            object[] results = this.Invoke("getSidebetsWithTournamentIdAndCategoryId", new object[] {
                        sportId,
                        categoryId,
                        tournamentId,
                        oddsTypeIds,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds});
            return ((oddsTypeData[])(results[0]));
        }
        
        public System.IAsyncResult BegingetSidebetsWithTournamentIdAndCategoryId(int sportId, int categoryId, int tournamentId, System.Nullable<int>[] oddsTypeIds, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getSidebetsWithTournamentIdAndCategoryId", new object[] {
                        sportId,
                        categoryId,
                        tournamentId,
                        oddsTypeIds,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds}, callback, asyncState);
        }
        
        public oddsTypeData[] EndgetSidebetsWithTournamentIdAndCategoryId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((oddsTypeData[])(results[0]));
        }
        
        public void getSidebetsWithTournamentIdAndCategoryIdAsync(int sportId, int categoryId, int tournamentId, System.Nullable<int>[] oddsTypeIds, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds) {
            this.getSidebetsWithTournamentIdAndCategoryIdAsync(sportId, categoryId, tournamentId, oddsTypeIds, homeOdds, drawOdds, awayOdds, totalSpread, overOdds, underOdds, null);
        }
        
        public void getSidebetsWithTournamentIdAndCategoryIdAsync(int sportId, int categoryId, int tournamentId, System.Nullable<int>[] oddsTypeIds, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, object userState) {
            if ((this.getSidebetsWithTournamentIdAndCategoryIdOperationCompleted == null)) {
                this.getSidebetsWithTournamentIdAndCategoryIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSidebetsWithTournamentIdAndCategoryIdOperationCompleted);
            }
            this.InvokeAsync("getSidebetsWithTournamentIdAndCategoryId", new object[] {
                        sportId,
                        categoryId,
                        tournamentId,
                        oddsTypeIds,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds}, this.getSidebetsWithTournamentIdAndCategoryIdOperationCompleted, userState);
        }
        
        private void OngetSidebetsWithTournamentIdAndCategoryIdOperationCompleted(object arg) {
            if ((this.getSidebetsWithTournamentIdAndCategoryIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSidebetsWithTournamentIdAndCategoryIdCompleted(this, new getSidebetsWithTournamentIdAndCategoryIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://oddscreator.vendor.example/", ResponseNamespace="http://oddscreator.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public oddsTypeData[] getSidebetsWithMatchidAndKey(long matchId, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, int oddsTypeId, double oddsKey) {
            object[] results = this.Invoke("getSidebetsWithMatchidAndKey", new object[] {
                        matchId,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds,
                        oddsTypeId,
                        oddsKey});
            return ((oddsTypeData[])(results[0]));
        }
        
        public System.IAsyncResult BegingetSidebetsWithMatchidAndKey(long matchId, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, int oddsTypeId, double oddsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getSidebetsWithMatchidAndKey", new object[] {
                        matchId,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds,
                        oddsTypeId,
                        oddsKey}, callback, asyncState);
        }
        
        public oddsTypeData[] EndgetSidebetsWithMatchidAndKey(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((oddsTypeData[])(results[0]));
        }
        
        public void getSidebetsWithMatchidAndKeyAsync(long matchId, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, int oddsTypeId, double oddsKey) {
            this.getSidebetsWithMatchidAndKeyAsync(matchId, homeOdds, drawOdds, awayOdds, totalSpread, overOdds, underOdds, oddsTypeId, oddsKey, null);
        }
        
        public void getSidebetsWithMatchidAndKeyAsync(long matchId, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, int oddsTypeId, double oddsKey, object userState) {
            if ((this.getSidebetsWithMatchidAndKeyOperationCompleted == null)) {
                this.getSidebetsWithMatchidAndKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSidebetsWithMatchidAndKeyOperationCompleted);
            }
            this.InvokeAsync("getSidebetsWithMatchidAndKey", new object[] {
                        matchId,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds,
                        oddsTypeId,
                        oddsKey}, this.getSidebetsWithMatchidAndKeyOperationCompleted, userState);
        }
        
        private void OngetSidebetsWithMatchidAndKeyOperationCompleted(object arg) {
            if ((this.getSidebetsWithMatchidAndKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSidebetsWithMatchidAndKeyCompleted(this, new getSidebetsWithMatchidAndKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://oddscreator.vendor.example/", ResponseNamespace="http://oddscreator.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public oddsTypeData[] getTennisSidebets(double homeOdds, double awayOdds, int gender, int bestOfSets, int surface) {
            object[] results = this.Invoke("getTennisSidebets", new object[] {
                        homeOdds,
                        awayOdds,
                        gender,
                        bestOfSets,
                        surface});
            return ((oddsTypeData[])(results[0]));
        }
        
        public System.IAsyncResult BegingetTennisSidebets(double homeOdds, double awayOdds, int gender, int bestOfSets, int surface, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTennisSidebets", new object[] {
                        homeOdds,
                        awayOdds,
                        gender,
                        bestOfSets,
                        surface}, callback, asyncState);
        }
        
        public oddsTypeData[] EndgetTennisSidebets(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((oddsTypeData[])(results[0]));
        }
        
        public void getTennisSidebetsAsync(double homeOdds, double awayOdds, int gender, int bestOfSets, int surface) {
            this.getTennisSidebetsAsync(homeOdds, awayOdds, gender, bestOfSets, surface, null);
        }
        
        public void getTennisSidebetsAsync(double homeOdds, double awayOdds, int gender, int bestOfSets, int surface, object userState) {
            if ((this.getTennisSidebetsOperationCompleted == null)) {
                this.getTennisSidebetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTennisSidebetsOperationCompleted);
            }
            this.InvokeAsync("getTennisSidebets", new object[] {
                        homeOdds,
                        awayOdds,
                        gender,
                        bestOfSets,
                        surface}, this.getTennisSidebetsOperationCompleted, userState);
        }
        
        private void OngetTennisSidebetsOperationCompleted(object arg) {
            if ((this.getTennisSidebetsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTennisSidebetsCompleted(this, new getTennisSidebetsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://oddscreator.vendor.example/", ResponseNamespace="http://oddscreator.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public staticInfoData[] getTennisMatchInfo(long matchId) {
            object[] results = this.Invoke("getTennisMatchInfo", new object[] {
                        matchId});
            return ((staticInfoData[])(results[0]));
        }
        
        public System.IAsyncResult BegingetTennisMatchInfo(long matchId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTennisMatchInfo", new object[] {
                        matchId}, callback, asyncState);
        }
        
        public staticInfoData[] EndgetTennisMatchInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((staticInfoData[])(results[0]));
        }
        
        public void getTennisMatchInfoAsync(long matchId) {
            this.getTennisMatchInfoAsync(matchId, null);
        }
        
        public void getTennisMatchInfoAsync(long matchId, object userState) {
            if ((this.getTennisMatchInfoOperationCompleted == null)) {
                this.getTennisMatchInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTennisMatchInfoOperationCompleted);
            }
            this.InvokeAsync("getTennisMatchInfo", new object[] {
                        matchId}, this.getTennisMatchInfoOperationCompleted, userState);
        }
        
        private void OngetTennisMatchInfoOperationCompleted(object arg) {
            if ((this.getTennisMatchInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTennisMatchInfoCompleted(this, new getTennisMatchInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://oddscreator.vendor.example/", ResponseNamespace="http://oddscreator.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public staticInfoData[] getSurfaces() {
            object[] results = this.Invoke("getSurfaces", new object[0]);
            return ((staticInfoData[])(results[0]));
        }
        
        public System.IAsyncResult BegingetSurfaces(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getSurfaces", new object[0], callback, asyncState);
        }
        
        public staticInfoData[] EndgetSurfaces(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((staticInfoData[])(results[0]));
        }
        
        public void getSurfacesAsync() {
            this.getSurfacesAsync(null);
        }
        
        public void getSurfacesAsync(object userState) {
            if ((this.getSurfacesOperationCompleted == null)) {
                this.getSurfacesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSurfacesOperationCompleted);
            }
            this.InvokeAsync("getSurfaces", new object[0], this.getSurfacesOperationCompleted, userState);
        }
        
        private void OngetSurfacesOperationCompleted(object arg) {
            if ((this.getSurfacesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSurfacesCompleted(this, new getSurfacesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://oddscreator.vendor.example/", ResponseNamespace="http://oddscreator.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public oddsTypeData[] getSidebetsWithKey(int sportId, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, int oddsTypeId, double oddsKey) {
            object[] results = this.Invoke("getSidebetsWithKey", new object[] {
                        sportId,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds,
                        oddsTypeId,
                        oddsKey});
            return ((oddsTypeData[])(results[0]));
        }
        
        public System.IAsyncResult BegingetSidebetsWithKey(int sportId, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, int oddsTypeId, double oddsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getSidebetsWithKey", new object[] {
                        sportId,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds,
                        oddsTypeId,
                        oddsKey}, callback, asyncState);
        }
        
        public oddsTypeData[] EndgetSidebetsWithKey(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((oddsTypeData[])(results[0]));
        }
        
        public void getSidebetsWithKeyAsync(int sportId, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, int oddsTypeId, double oddsKey) {
            this.getSidebetsWithKeyAsync(sportId, homeOdds, drawOdds, awayOdds, totalSpread, overOdds, underOdds, oddsTypeId, oddsKey, null);
        }
        
        public void getSidebetsWithKeyAsync(int sportId, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, int oddsTypeId, double oddsKey, object userState) {
            if ((this.getSidebetsWithKeyOperationCompleted == null)) {
                this.getSidebetsWithKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSidebetsWithKeyOperationCompleted);
            }
            this.InvokeAsync("getSidebetsWithKey", new object[] {
                        sportId,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds,
                        oddsTypeId,
                        oddsKey}, this.getSidebetsWithKeyOperationCompleted, userState);
        }
        
        private void OngetSidebetsWithKeyOperationCompleted(object arg) {
            if ((this.getSidebetsWithKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSidebetsWithKeyCompleted(this, new getSidebetsWithKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://oddscreator.vendor.example/", ResponseNamespace="http://oddscreator.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public oddsTypeData[] getVolleySidebetsWithKey(int sportId, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, int gender, int topLeague, int oddsTypeId, double oddsKey) {
            object[] results = this.Invoke("getVolleySidebetsWithKey", new object[] {
                        sportId,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds,
                        gender,
                        topLeague,
                        oddsTypeId,
                        oddsKey});
            return ((oddsTypeData[])(results[0]));
        }
        
        public System.IAsyncResult BegingetVolleySidebetsWithKey(int sportId, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, int gender, int topLeague, int oddsTypeId, double oddsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getVolleySidebetsWithKey", new object[] {
                        sportId,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds,
                        gender,
                        topLeague,
                        oddsTypeId,
                        oddsKey}, callback, asyncState);
        }
        
        public oddsTypeData[] EndgetVolleySidebetsWithKey(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((oddsTypeData[])(results[0]));
        }
        
        public void getVolleySidebetsWithKeyAsync(int sportId, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, int gender, int topLeague, int oddsTypeId, double oddsKey) {
            this.getVolleySidebetsWithKeyAsync(sportId, homeOdds, drawOdds, awayOdds, totalSpread, overOdds, underOdds, gender, topLeague, oddsTypeId, oddsKey, null);
        }
        
        public void getVolleySidebetsWithKeyAsync(int sportId, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, int gender, int topLeague, int oddsTypeId, double oddsKey, object userState) {
            if ((this.getVolleySidebetsWithKeyOperationCompleted == null)) {
                this.getVolleySidebetsWithKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetVolleySidebetsWithKeyOperationCompleted);
            }
            this.InvokeAsync("getVolleySidebetsWithKey", new object[] {
                        sportId,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds,
                        gender,
                        topLeague,
                        oddsTypeId,
                        oddsKey}, this.getVolleySidebetsWithKeyOperationCompleted, userState);
        }
        
        private void OngetVolleySidebetsWithKeyOperationCompleted(object arg) {
            if ((this.getVolleySidebetsWithKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getVolleySidebetsWithKeyCompleted(this, new getVolleySidebetsWithKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://oddscreator.vendor.example/", ResponseNamespace="http://oddscreator.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public staticInfoData[] getOddsTypeIds(int sportId, bool needMatchId) {
            object[] results = this.Invoke("getOddsTypeIds", new object[] {
                        sportId,
                        needMatchId});
            return ((staticInfoData[])(results[0]));
        }
        
        public System.IAsyncResult BegingetOddsTypeIds(int sportId, bool needMatchId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getOddsTypeIds", new object[] {
                        sportId,
                        needMatchId}, callback, asyncState);
        }
        
        public staticInfoData[] EndgetOddsTypeIds(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((staticInfoData[])(results[0]));
        }
        
        public void getOddsTypeIdsAsync(int sportId, bool needMatchId) {
            this.getOddsTypeIdsAsync(sportId, needMatchId, null);
        }
        
        public void getOddsTypeIdsAsync(int sportId, bool needMatchId, object userState) {
            if ((this.getOddsTypeIdsOperationCompleted == null)) {
                this.getOddsTypeIdsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetOddsTypeIdsOperationCompleted);
            }
            this.InvokeAsync("getOddsTypeIds", new object[] {
                        sportId,
                        needMatchId}, this.getOddsTypeIdsOperationCompleted, userState);
        }
        
        private void OngetOddsTypeIdsOperationCompleted(object arg) {
            if ((this.getOddsTypeIdsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getOddsTypeIdsCompleted(this, new getOddsTypeIdsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://oddscreator.vendor.example/", ResponseNamespace="http://oddscreator.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public oddsTypeData[] getVolleySidebets(int sportId, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] System.Nullable<int>[] oddsTypeIds, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, int gender, int topLeague) {
            object[] results = this.Invoke("getVolleySidebets", new object[] {
                        sportId,
                        oddsTypeIds,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds,
                        gender,
                        topLeague});
            return ((oddsTypeData[])(results[0]));
        }
        
        public System.IAsyncResult BegingetVolleySidebets(int sportId, System.Nullable<int>[] oddsTypeIds, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, int gender, int topLeague, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getVolleySidebets", new object[] {
                        sportId,
                        oddsTypeIds,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds,
                        gender,
                        topLeague}, callback, asyncState);
        }
        
        public oddsTypeData[] EndgetVolleySidebets(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((oddsTypeData[])(results[0]));
        }
        
        public void getVolleySidebetsAsync(int sportId, System.Nullable<int>[] oddsTypeIds, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, int gender, int topLeague) {
            this.getVolleySidebetsAsync(sportId, oddsTypeIds, homeOdds, drawOdds, awayOdds, totalSpread, overOdds, underOdds, gender, topLeague, null);
        }
        
        public void getVolleySidebetsAsync(int sportId, System.Nullable<int>[] oddsTypeIds, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, int gender, int topLeague, object userState) {
            if ((this.getVolleySidebetsOperationCompleted == null)) {
                this.getVolleySidebetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetVolleySidebetsOperationCompleted);
            }
            this.InvokeAsync("getVolleySidebets", new object[] {
                        sportId,
                        oddsTypeIds,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds,
                        gender,
                        topLeague}, this.getVolleySidebetsOperationCompleted, userState);
        }
        
        private void OngetVolleySidebetsOperationCompleted(object arg) {
            if ((this.getVolleySidebetsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getVolleySidebetsCompleted(this, new getVolleySidebetsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://oddscreator.vendor.example/", ResponseNamespace="http://oddscreator.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public oddsTypeData[] getSidebets(int sportId, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] System.Nullable<int>[] oddsTypeIds, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds) {
            object[] results = this.Invoke("getSidebets", new object[] {
                        sportId,
                        oddsTypeIds,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds});
            return ((oddsTypeData[])(results[0]));
        }
        
        public System.IAsyncResult BegingetSidebets(int sportId, System.Nullable<int>[] oddsTypeIds, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getSidebets", new object[] {
                        sportId,
                        oddsTypeIds,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds}, callback, asyncState);
        }
        
        public oddsTypeData[] EndgetSidebets(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((oddsTypeData[])(results[0]));
        }
        
        public void getSidebetsAsync(int sportId, System.Nullable<int>[] oddsTypeIds, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds) {
            this.getSidebetsAsync(sportId, oddsTypeIds, homeOdds, drawOdds, awayOdds, totalSpread, overOdds, underOdds, null);
        }
        
        public void getSidebetsAsync(int sportId, System.Nullable<int>[] oddsTypeIds, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, object userState) {
            if ((this.getSidebetsOperationCompleted == null)) {
                this.getSidebetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSidebetsOperationCompleted);
            }
            this.InvokeAsync("getSidebets", new object[] {
                        sportId,
                        oddsTypeIds,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds}, this.getSidebetsOperationCompleted, userState);
        }
        
        private void OngetSidebetsOperationCompleted(object arg) {
            if ((this.getSidebetsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSidebetsCompleted(this, new getSidebetsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://oddscreator.vendor.example/", ResponseNamespace="http://oddscreator.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public oddsTypeData[] getTennisSidebetsWithKey(double homeOdds, double awayOdds, int gender, int bestOfSets, int surface, int oddsTypeId, double oddsKey) {
            object[] results = this.Invoke("getTennisSidebetsWithKey", new object[] {
                        homeOdds,
                        awayOdds,
                        gender,
                        bestOfSets,
                        surface,
                        oddsTypeId,
                        oddsKey});
            return ((oddsTypeData[])(results[0]));
        }
        
        public System.IAsyncResult BegingetTennisSidebetsWithKey(double homeOdds, double awayOdds, int gender, int bestOfSets, int surface, int oddsTypeId, double oddsKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTennisSidebetsWithKey", new object[] {
                        homeOdds,
                        awayOdds,
                        gender,
                        bestOfSets,
                        surface,
                        oddsTypeId,
                        oddsKey}, callback, asyncState);
        }
        
        public oddsTypeData[] EndgetTennisSidebetsWithKey(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((oddsTypeData[])(results[0]));
        }
        
        public void getTennisSidebetsWithKeyAsync(double homeOdds, double awayOdds, int gender, int bestOfSets, int surface, int oddsTypeId, double oddsKey) {
            this.getTennisSidebetsWithKeyAsync(homeOdds, awayOdds, gender, bestOfSets, surface, oddsTypeId, oddsKey, null);
        }
        
        public void getTennisSidebetsWithKeyAsync(double homeOdds, double awayOdds, int gender, int bestOfSets, int surface, int oddsTypeId, double oddsKey, object userState) {
            if ((this.getTennisSidebetsWithKeyOperationCompleted == null)) {
                this.getTennisSidebetsWithKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTennisSidebetsWithKeyOperationCompleted);
            }
            this.InvokeAsync("getTennisSidebetsWithKey", new object[] {
                        homeOdds,
                        awayOdds,
                        gender,
                        bestOfSets,
                        surface,
                        oddsTypeId,
                        oddsKey}, this.getTennisSidebetsWithKeyOperationCompleted, userState);
        }
        
        private void OngetTennisSidebetsWithKeyOperationCompleted(object arg) {
            if ((this.getTennisSidebetsWithKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTennisSidebetsWithKeyCompleted(this, new getTennisSidebetsWithKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://oddscreator.vendor.example/", ResponseNamespace="http://oddscreator.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public oddsTypeData[] getSidebetsWithMatchid(long matchId, [System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] System.Nullable<int>[] oddsTypeIds, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds) {
            object[] results = this.Invoke("getSidebetsWithMatchid", new object[] {
                        matchId,
                        oddsTypeIds,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds});
            return ((oddsTypeData[])(results[0]));
        }
        
        public System.IAsyncResult BegingetSidebetsWithMatchid(long matchId, System.Nullable<int>[] oddsTypeIds, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getSidebetsWithMatchid", new object[] {
                        matchId,
                        oddsTypeIds,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds}, callback, asyncState);
        }
        
        public oddsTypeData[] EndgetSidebetsWithMatchid(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((oddsTypeData[])(results[0]));
        }
        
        public void getSidebetsWithMatchidAsync(long matchId, System.Nullable<int>[] oddsTypeIds, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds) {
            this.getSidebetsWithMatchidAsync(matchId, oddsTypeIds, homeOdds, drawOdds, awayOdds, totalSpread, overOdds, underOdds, null);
        }
        
        public void getSidebetsWithMatchidAsync(long matchId, System.Nullable<int>[] oddsTypeIds, double homeOdds, double drawOdds, double awayOdds, double totalSpread, double overOdds, double underOdds, object userState) {
            if ((this.getSidebetsWithMatchidOperationCompleted == null)) {
                this.getSidebetsWithMatchidOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSidebetsWithMatchidOperationCompleted);
            }
            this.InvokeAsync("getSidebetsWithMatchid", new object[] {
                        matchId,
                        oddsTypeIds,
                        homeOdds,
                        drawOdds,
                        awayOdds,
                        totalSpread,
                        overOdds,
                        underOdds}, this.getSidebetsWithMatchidOperationCompleted, userState);
        }
        
        private void OngetSidebetsWithMatchidOperationCompleted(object arg) {
            if ((this.getSidebetsWithMatchidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSidebetsWithMatchidCompleted(this, new getSidebetsWithMatchidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://oddscreator.vendor.example/", ResponseNamespace="http://oddscreator.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public staticInfoData[] getCategories(int sportId) {
            object[] results = this.Invoke("getCategories", new object[] {
                        sportId});
            return ((staticInfoData[])(results[0]));
        }
        
        public System.IAsyncResult BegingetCategories(int sportId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getCategories", new object[] {
                        sportId}, callback, asyncState);
        }
        
        public staticInfoData[] EndgetCategories(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((staticInfoData[])(results[0]));
        }
        
        public void getCategoriesAsync(int sportId) {
            this.getCategoriesAsync(sportId, null);
        }
        
        public void getCategoriesAsync(int sportId, object userState) {
            if ((this.getCategoriesOperationCompleted == null)) {
                this.getCategoriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCategoriesOperationCompleted);
            }
            this.InvokeAsync("getCategories", new object[] {
                        sportId}, this.getCategoriesOperationCompleted, userState);
        }
        
        private void OngetCategoriesOperationCompleted(object arg) {
            if ((this.getCategoriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCategoriesCompleted(this, new getCategoriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://oddscreator.vendor.example/", ResponseNamespace="http://oddscreator.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public staticInfoData[] getSports() {
            object[] results = this.Invoke("getSports", new object[0]);
            return ((staticInfoData[])(results[0]));
        }
        
        public System.IAsyncResult BegingetSports(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getSports", new object[0], callback, asyncState);
        }
        
        public staticInfoData[] EndgetSports(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((staticInfoData[])(results[0]));
        }
        
        public void getSportsAsync() {
            this.getSportsAsync(null);
        }
        
        public void getSportsAsync(object userState) {
            if ((this.getSportsOperationCompleted == null)) {
                this.getSportsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSportsOperationCompleted);
            }
            this.InvokeAsync("getSports", new object[0], this.getSportsOperationCompleted, userState);
        }
        
        private void OngetSportsOperationCompleted(object arg) {
            if ((this.getSportsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSportsCompleted(this, new getSportsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://oddscreator.vendor.example/", ResponseNamespace="http://oddscreator.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string checkStatus() {
            object[] results = this.Invoke("checkStatus", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegincheckStatus(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("checkStatus", new object[0], callback, asyncState);
        }
        
        public string EndcheckStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void checkStatusAsync() {
            this.checkStatusAsync(null);
        }
        
        public void checkStatusAsync(object userState) {
            if ((this.checkStatusOperationCompleted == null)) {
                this.checkStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OncheckStatusOperationCompleted);
            }
            this.InvokeAsync("checkStatus", new object[0], this.checkStatusOperationCompleted, userState);
        }
        
        private void OncheckStatusOperationCompleted(object arg) {
            if ((this.checkStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.checkStatusCompleted(this, new checkStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
