// The panel app: lists the signed-in user's held print jobs and releases or deletes them through the
// host's pull-print API, with the device's headers and the user's bearer token from clientState.
(function () {
    var state = window.clientState, strings = state.DynamicStrings || {};

    function call(method, path, body) {
        return fetch(state.BaseUrl + path, {
            method: method,
            headers: {
                'Content-Type': 'application/json',
                'Authorization': 'Bearer ' + (state.AccessToken ? state.AccessToken.AccessToken : ''),
                'X-Evritro-AssetId': state.AssetId,
                'X-Evritro-CustomerId': state.CustomerId,
                'X-Evritro-Vendor': state.Vendor
            },
            body: body ? JSON.stringify(body) : undefined
        }).then(function (response) {
            if (!response.ok) throw new Error(response.status === 503 ? strings.HttpHelper_ErrorNetwork : strings.errorGeneric);
            return response.text().then(function (text) { return text ? JSON.parse(text) : null; });
        });
    }

    function show(message) {
        document.getElementById('message').textContent = message || '';
    }

    function log(level, message) {
        call('POST', 'api/log/submit', {
            Vendor: state.Vendor, CustomerId: state.CustomerId, AssetId: state.AssetId,
            LogMessages: [{ Level: level, Message: message }]
        }).catch(function () { });
    }

    function fail(title) {
        return function (error) {
            show(title + ': ' + error.message);
            log(4, title + ': ' + error.message);
        };
    }

    function selectedJobIds() {
        return Array.prototype.map.call(document.querySelectorAll('#jobs input:checked'), function (box) { return box.value; });
    }

    function refresh() {
        show('');
        call('GET', 'api/print/jobs/summary').then(function (summary) {
            document.getElementById('documentCount').textContent = summary.documentCount;
            document.getElementById('pageCount').textContent = summary.totalPageCount;
        }).catch(fail(strings.JobListViewModel_ErrorRefreshTitle));
        call('GET', 'api/print/jobs').then(function (jobs) {
            var list = document.getElementById('jobs');
            list.innerHTML = '';
            if (!jobs.length) show(strings.JobListViewModel_NoDocumentsMessage);
            jobs.forEach(function (job) {
                var item = document.createElement('li'), box = document.createElement('input');
                box.type = 'checkbox';
                box.value = job.identifier;
                item.appendChild(box);
                var pages = job.totalPages === 1 ? strings.JobListViewModel_PagesLabel_Single
                    : (strings.JobListViewModel_PagesLabel_Multiple || '{0}').replace('{0}', job.totalPages);
                item.appendChild(document.createTextNode(' ' + job.documentName + ' (' + pages + ')' +
                    (state.DisplayJobOwner && job.owner ? ' ' + strings.JobListViewModel_OwnerLabel + ': ' + job.owner : '')));
                list.appendChild(item);
            });
        }).catch(fail(strings.JobListViewModel_ErrorRefreshTitle));
    }

    document.getElementById('refresh').onclick = refresh;
    document.getElementById('print').onclick = function () {
        call('POST', 'api/print/jobs/actions/release', { JobIds: selectedJobIds() }).then(refresh)
            .catch(fail(strings.JobListViewModel_ErrorReleaseTitle));
    };
    document.getElementById('printAll').onclick = function () {
        call('POST', 'api/print/jobs/actions/releaseAll').then(refresh).catch(fail(strings.HomeViewModel_ErrorPrintAll_DialogTitle));
    };
    document.getElementById('delete').onclick = function () {
        call('POST', 'api/print/jobs/actions/delete', { JobIds: selectedJobIds() }).then(refresh)
            .catch(fail(strings.JobListViewModel_ErrorDeleteTitle));
    };
    var optOut = document.getElementById('touchlessOptOut');
    optOut.hidden = !(state.TouchlessPrintSettings.TouchlessPrintEnabled && !state.TouchlessPrintSettings.TouchlessPrintUserOptOut);
    optOut.onclick = function () {
        call('POST', 'api/userSession/touchlessOptOut').then(function () { optOut.hidden = true; }).catch(fail(strings.errorGeneric));
    };
    refresh();
})();
