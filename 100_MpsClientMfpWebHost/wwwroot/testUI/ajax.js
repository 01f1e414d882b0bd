// The AJAX test: loads a partial page and a JSON document from the host.
var request = new XMLHttpRequest();
request.open('GET', '/TestUI/ajaxPartial.html');
request.onload = function () { document.getElementById('partial').innerHTML = request.responseText; };
request.send();
var data = new XMLHttpRequest();
data.open('GET', '/TestUI/ajaxTempData.json');
data.onload = function () { document.getElementById('data').textContent = JSON.stringify(JSON.parse(data.responseText)); };
data.send();
