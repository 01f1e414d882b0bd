// The panel app for hp devices with pull printing (jobs are downloaded to the device when released): the common app.
document.write('<script src="js/app.js?v=' + window.clientState.ApplicationVersion + '"><\/script>');
