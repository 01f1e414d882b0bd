// The panel app for hp devices: the common app.
document.write('<script src="js/app.js?v=' + window.clientState.ApplicationVersion + '"><\/script>');
