/*
 * Supplies a fixed HTML loading page that polls a health-check endpoint and sends the browser to
 * an authentication app once that endpoint answers with HTTP 200. While waiting the page shows a
 * wait image, firing a cache-busted GET on a timer; after a fixed number of polls without success
 * it hides the wait block and shows an error block instead. Polling, redirect and error display
 * all run in the browser; the C# side only hands out the markup.
 */
using System.Web.Hosting;
using Mps.Client.Mfp.Service.Commons.Web.Interfaces;

namespace Mps.Client.Mfp.Service.Commons.Web.Implementation
{
    /// <summary>
    /// The class reads nothing from disk or from hosting; its only member returns an inline string
    /// literal.
    /// </summary>
    public class AwaStaticFileParser : IAwaStaticFileParser
    {
        /// <summary>
        /// Returns the same markup on every call, with no parameters and no state. In that markup
        /// the error block starts with class hide and the wait block has none, so only the wait
        /// image is visible at load. English status text is appended to both blocks only when
        /// navigator.language, trimmed and cut to two characters, is 'en' or shorter than two
        /// characters; for 'de-DE' the prefix is 'de', and the page then shows the images alone.
        /// The viewport meta fixes the scale at 1 and disables user zoom.
        /// </summary>
        public string LoadHtmlContent()
        {
            // ajax.request prefers XMLHttpRequest and otherwise tries ActiveX MSXML2.XmlHttp
            // versions 2.0 to 6.0, keeping the first that constructs. ajax.send issues an async
            // GET and calls back only when readyState is 4 with status 200; other statuses are
            // dropped silently. getHealthCheck runs every 2500 ms and sends while intervalCounter
            // <= 75: counters 0 to 75 give 76 requests. The 77th tick, about 192.5 seconds after
            // load, swaps the wait block for the error block and clears the interval. Success
            // never clears it; polling continues until the redirect unloads the page.
            var htmlString = @"<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>
            <html xmlns='http://www.w3.org/1999/xhtml'>
            <head>                
                <meta name='viewport' content='width=device-width, user-scalable=no, minimum-scale=1, maximum-scale=1, initial-scale=1' />
                <style type='text/css'> 
                    .hide { 
                        display: none; 
                    } 
                    .show { 
                        display: block; 
                    }
                    #error, #please-wait {
                        text-align: center;
                    }
                </style>
                <script type='text/javascript'>
                    var ajax = {};
                    ajax.request = function(){
                        if (typeof XMLHttpRequest !== 'undefined'){
                            return new XMLHttpRequest();
                        }
                        var xhr;
                        var maxVersion = 6;
                        for (var i = 2; i <= maxVersion; i++){
                            try{
                                xhr = new ActiveXObject('MSXML2.XmlHttp.' + i + '.0');
                                break;
                            }catch (e){
                            }
                        }
                        return xhr;
                    };
                    ajax.send = function(url, callback) { 
                        var ajaxRequest = ajax.request(); 
                        ajaxRequest.open('GET', url, true); 
                        ajaxRequest.onreadystatechange = function() { 
                            if (ajaxRequest.readyState === 4) { 
                                if (ajaxRequest.status === 200) { 
                                    callback(ajaxRequest); 
                                }
                            }
                        };
                    ajaxRequest.onerror = function onError(e) {
                        console.log('timeout' + JSON.stringify(e));
                    }
                    ajaxRequest.send();
                    };
                </script>
            </head>
            <body>
            <div id='please-wait'>
                <img src='data:image/png;base64,R0lGODlhMAAwAPf/ALi0sm9lYNTU1MPAvpiRjpaQjYR8eOfm5uno6JqUkaSem6ahnnJpZdHOzcnGxMK+vaiioKCal7WwroJ6dtXS0bCqqNzb2qKcmYiAfHhvanBnYsfEwpWOiuXk5OLh4MjFxLGsqreysJmSj66opt7d3ODf3puVkpOMieTj48vIx9rZ2J6YlePi4sbDwtjX1mxiXX52cpyWk8rHxqqlon10cIB4dHtybrKtqnlwbJKLiMTAv66pp5+ZlnpxbJWOi8K/vp6YlpGKh8XCwKumpIqCf46Ggs3KycfEw3ZtaMG+vXpybW5kX7Svraqmo8bCweHg4ODf38zJyGthXeLh4aKcmIyEgObl5c7Lyqain8C9vM7My3RqZuTk4767upCIhXxzbrCrqXZuaamkoaOdmmheWaaioKyopr+8unFoY3hva42GgnRsaXduadnX19LPz46Hg4yFgs3KyZSMicnGxX50cN3b25CJhY+IhKynpaijoYmBfbq3tod/fNPR0JKLh7Ktq4uEgMC7uouDgIV9ebe0sbizsXx0b5aPi+vr6/Hx8aWhnu3t7e/v78XFxfLy8oB2c392cXxzb+7u7urq6vDw8Ozs7LOurIZ+er+7uXBmYYd/e+jn55SNiru3tcC8ury4tr66uLOvrdjY2L66ubKurL25t9/e3b65uKagncC8u8C9u7q2tLy4t7axr+np6d/e3r25uIR7d7y3tq+qqObm5by5t3VsZ6WfnL24t7q2tcG9vOvq6tvZ2b67uYd+e2pgW4eAfLu4toZ/e7axsKOem+zr6+vr6r26uLWxr+rq6YR8d4N8d4J5dbezsbm2tKein7+6uYZ9etbU1Lu2tdDNzOjo58K9vL65t3tzboF6dYJ6dbm1s46FgrOwrrOurZ2XlLu2tMG/vsfFxH93c4F5dYF6domCfn11cX51cc7KyaGbmMTBwNva2snHxd3c3IN7d4R7eL+6uL26t3ZtaXt0b7y5tr24toV+e7Ovrp+al7OvrLSwrbayr7WysKOenP///yH/C05FVFNDQVBFMi4wAwEAAAAh+QQFBQD/ACwAAAAAMAAwAAAI/wD/NRpIsKDBgwgTKmwkUJSjhxAjSpxIsWJFUQMtatzIMWLGjiBDQvwosuTGgYlSqlzJsqXLlzAToYwJkwUBNmwIsKAJcyZPlha2/HpBFAm7ny19Ik1ZQMqSAAGWLCmwdKXSpQxeBMgUdcmWqiqvsmQRAx2MbyhUblmigavUrymLURuwzk2lmGJVulPCYItfQxZSEsjUtivVRK4eYPqhQ8eHZD0bUZpMmXIMBrZwzrMVYzKvHoWXIFExWQsmIR9SH6FQufXA1pWVIEmTJgMbJDYos0jwxYaIKZR1Dfjg4MORIx9gU36tnJIhNj1wpMH5pXnlH+vmGD/SInlz5sq/4f9QEn36N+uUG6A+3qJFH+vgYdd5Z8NG9BoW0E9GMOfIhhZOfIAAfI0wYuCBCLJwgSaXqMMCghBCuAsFMszRxy4RIjhQhhx26OGHjGwI4ogkRihiguoMcs8YD5YYoSvtsAJLFK6YWCCC7tBHAwwwaFKHiwjS4kwIq3xSjy6bQDiQJEwyeYEh4zAzwZQKNGnllVgyKQ4ynWDiyRmYXHHlkla+U8M7ysQSyzsYZOnmlc0AAAommPQySipjNnLlIBMM4qefRLwpqCRxnmKooYHkeaUC71ziqKMQDPrmEQB8wgoruOASh6JW1qGGJprwgcEd7kjqZgeldKKqLIFYkecisMb/OoUYQeQwAwux5qrrrrluIgOdKWyy60C8FmvsscguQmyyzDY7bCPHTpGHHTnggSuzVngCAinrHHDssry6A4cwgsDxRgEkJDvFEHngMQsIIaBg7ECV1Guvvc/wAccdQfhxAhj3BmxvMKiMAIIloTDRgsD20stwJXAI4kWtJ3CSwMP3lpHHDiD8QYolIWDsMMNvcEMxJz5cXC8LpORzwTZc2JuHGLOAAcINf7QiciMYN/FGDhX7cAgp9ZKQQAEJrBCBGE/UK4sYO9QMAgjr7IxxHQUEfUgMJNQLgg8m8HCBAreUUu8Ts4wQNRjITLEzInDHLfcUIHyzgiVTxE2ACCuoejP2LWLEzYUuljDxQwdyJ47IQIo3rngCCfDgN9mBO2754o1cbjkpYfs9xi2faO4446IrTsIFEXguRgmlK05663KzsE0eeXSCAuyJv4777pfrzvvvuTcyyfDEF2/88cgnr/wkAy3v/PPQDyQA9NRXP7wADC2k/fbc/xMQACH5BAUFAP8ALAYABgAkACQAAAj/AP8JHEiwIIoV48atQFGwocOHA0kY2mLL1hYadSBqhPhtC5sMGdggibGxZMFIbHDgCInEhsmGHYjx4aOgw8BzaXqsFOlSIAsRaXCIYAHR1CAaMMbBEEZC4AocOlmS/Fdni5QXL5awYfdQAQxyEyZoIzdGYJ13Udmg4/qvQNYAmQIEKPBw0AQDBmJNYHZpIAoqBt6tICqQwQu4cpdseajJwKVBgScIK8lgSdwASxQ/RDVI0+PAt0oWWJJ4yQu6Dkm8weB5UJWmG3mxwWwaiQqIKGYECZKHocknIlQSePKyuPHjxnPbCTLEN/KBWgasc7Prn6k3wIgIAnTC1PN/m5Jg/xqgY90cBGL0wLljx4uXEd/jjFr3wYGDDxTuwFm+O8ih75gkccQHBH4ggx1v5KCggqghd8YPR0QY4RxmBMHJhReC8N0VP7TgoYd9mCKCDyQeEsMr3x3QghBOtOjAJv+gYMkKPITi3HMIuEGgGwh85+OPxaEAQgwrSMDFSwcckYs9KVQD0SsicEJAAiYoAEVJKPTDBACdfJKEFQ+B4EMC3/AQgTqrlDTAHwCUggkmqWjxkAgi0HjmGM+UZAkynZQCypsPPERlBHcqkIdfnQyxw5cDhdJKl36OostDoXyjjjoXjHHLJwJBoQgxeSiKDGHrDDMNpKDE8dArt2A6hgIzEFr3zzYXiDECGH9Y0oJPnazSiSysqHLkQyjkIsYMnzh3ywJ4zAIGCJaEMJAV7WDiSRS0PIdFHiM4C620QBLUia3ekiJEuARBUcEO3g4zBboEcfGDBK2sY9NLAQEAIfkEBQUA/wAsBgAGACQAJAAACP8A/wkcSLBghwWAAC3oULChw4cDS+ghN6EiEVMQM0JcUG7QpUuDDKDSSLKgnkHANIE0gKFkQys7fPjYQWugIE16+ICM1VIgiggT3kVAAfEJJzhvkvp4IjAPn5w7R/4j8WheGhwZarh7uENNkBMn/NjZIdCUHT0YLhkQREIgjzA9bNjogYPHQ05BOHHglCOIj4EdhoiFwGXgORxy6eJA9/DQiUOHOMjJcYgkDMSK09B5CMJHgQKRT4AhuQKH4gxsvj188k0EAdAmmGqskw0HVjaP2EG0gkxdBCZWXLLgUXHFFJfIkytPbmUfEB7Dgi8f+ERE3AQe/rEmkMCEiTHZp/P/svViSYBMPVTsE/Etgu8I26b/O/QigIb7Gth/U3eh/wWpy6HxQib4aTBPBBEooKCCz8gnYCYQQmgLABfcYqGFrMjHQX0BdBgAAR6IgcqICwxx3HRtILHEikuw0cY/Voyyww6YSCffKwWYRsAr8vXoI3IdBDMDHmfYqNEmV/wghBuuQOTBM/7kMWQoLJBkxRmjDLCOEyls8tAet8ywAxgg/CEESSmUMsAHc8gggwAP5SHGmGVaEgJJsGSxAZttRvHQkGT+YQkThQxkxTqEdNLlQNA8cMQHfPrpUBd41MmEBBsIxAI+f4SwyidJSBfHDy08yiYFD3kQiqCh7LNNlf/8WgBCM6xg4oku1AjUQQstbPBoCjU91IEQ22zTgo2WINMJLLbqosNAm7ghQwp9eLlcN/ywckqzz/5IkBCFlAKKrapo4S1BLBwjLiZnDEDUuQPREsUPA1wRbEkBAQAh+QQFBQD/ACwGAAYAJAAkAAAI/wD/CRxIsOABECJEgDhQsKHDhwOnFLCTI4cfEU8gaoQIIginQ4c4yAGzsWTBAj4IFAh5ooDJhpuaXRgDYNNAEYdErOTUcqAVMW/uzLACEYU6E9+AfFOAQqAlAjoP8ST5D0oVA5eyFnn1EMA3dWPGXFC3TaAHHiIISBUBRWAeAxj06MGgKc9Ddepu3VIgVsHAA/wirCBFVKAgYXLpahL0UAGxBaj2jrlVElBcur4uEXnYCdUzyHs7lYSgSY+mS9EGLXiIwkweCJBnsChJ4s3pQQaqkIC4SVeFHZhsmkSR586bBU1fKl/OXPkmUHjweBLeXOAUdYMGXZiNosmCGTOG3P9I3rzOuAw9bChZZgHUsxFgQIABo6P6v2/zekSiYchQhCF4gPDHgH/sY18kadjwxRfYYFPDCLNYIqGErdhHTwZKZJhhDQ+AwQQT++wjwQb2mcAGDiji0AMPKDSDDDKttLJNB/apcF4aOJLDyz+bfBDMJx9QVx0UK0wwwQoZ2afkki/Rsg4/2zggpEavENADNgmUUFQ3fyADwCpnFKZRGwxIsUQmGijRxkM6/AEAK6Bg4okWJXHyy5loMMCACA9J0Awuo8ipygAlZSJFABpogAYaGTzUzDaBeqKKLvUJdEAUSQzQQDUDafBCAGgqysZDH+QiZyq6PECNQFyMUksSOjhrkQJD/5zwKaiJ8ukQCll4guoDQhQmwyc/HDGHDCkIIJA0SCwBaiY4uAARLVesIwQ1tP6DSyotfHBsCnEMREIBStggwm7NYVKstzLIEC6TBMUxwAfsykABvARxQS+7cYiJL48URBEFBVNqFBAAIfkEBQUA/wAsBgAGACQAJAAACP8A/wkcSLBgtVWoFnRCULChw4cDO9zioe6COggoIGqE2CnCrQWobimQtbFkQZHPnoVUgMpkQ1dJZlV44Gqgyjwqb41pKfAAqRjfQm2CaGXHDDwjRliyIvDUM5whx3QSyCLBCR+HDsWY8vDBEDCkLP0BsU4gihFiIITMw0IgKU4FRIggUMDSw1lgmDAJReqGXYEIVO0YAWuoQBFx5xY4lOAhiD+tJDARy6QkYsWHfIh4KCRUiMiTnZT8U4BuZk4gHlrJVSjEMGQAmG588m2xD04JoEB0JQNWrTkMTVoJ9S3GjQ4ukytfrjyBoXMmPDAnuOkHqVBCqv1jh0MDgy0MIsX/nt6hAp4dYEA065AAzRYkbNjMizH9X6omYCwxYRLKCY4tbGQgYAZ01IfHCH9YQgopf0igBBI4RBghJPUNMQIIGGLIRAwZ9OChhzzU1wseYJRYog68aGPDija809R0LICwww6zzBIKCv88oY4vvqgTXH3/0PKDN978QAuQSCZZko6DCEOMdCZxQcgtWHxiBUTskKMEDePUQIQFJZXAgwk8XDDGDFA2xIMS4zATiwGDPFMSKSLwMMYtqCwgz0M1wDDBm4P4AkdJCZigzhgK4CnGQxPUYACcl/BRxEBPzMBJAWDYJFCh6piZaB4PqUPOIINcogkGi/5jgRp6qGHHCSaQbCAQKSZE0CminTykAiClnmoHmP88Aww3QXDiQwGhCETCBTzYekEeUEAExTN2BCHGj/8AIogdORhbgAkDsdDMAs9sgyNzcMARRLfHgqvkQHmosa6xh5Dy7kDs+DCvDya4c+9AHsxiQgx/TJFcQAA7' />
            </div>
            <div id='error' class='hide'>
                <img src='data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAADEAAAAwCAYAAAC4wJK5AAACbUlEQVRoQ82agTEEMRSG9ypwOqACJaADKqADpwKrAnRABagAFRgV0AEq4P03l5u1ks17ef8zMpO5i8nmvS/fbja7Z9bFlTMZerEa/lI+z6NCzYIGRvIXo7FPpQ0YeomA2JIsn6XOR9l+SHtbKj6pJQLiWjI8KmSJU6qnEshgbAhYeJ1IMsQGG2LKQmKj22BC1CwkCLoNJoTGQgK5kS/HrGuDBaG1MMwbK9UbA4QFYbFAt8GAaLGQQCg2GBAtFqg2vBAeCzQbXgiPBZoNDwTDAsWGB4JhgWKjFYJpwW2jFYJpwW2jBUJj4VMy66XerTLEFgNPerXSdN9ogdBYyO2NWo+rgZufJzQWEHRT6vgJTnus2YbVhGY2AVEa96s6rV1n3uFaILQziTxzs+k9vshvgdBaQLB9qY+jqHvSflCYQBeTDS2EZRYZECWb2TnQQlgsINCh1LS8psAH8uVWacJkQwNhtYAEci8Devm75l4x5FStVBoIqwUmhOraqEG0WGBCqK6NGkSLBQR+korVaFgepbFruCZS16qNKYhWC2yIqo0piFYLERCTNkoQHguAwL4J+6dheZfG+E255ewqrlQlCI8FS2KWvkUbOQivBUti1r5ZGzmI/2hhcqUaQ7AstD7Zacz8sjGGYFnInb9hYw8hWBYwm54nO7ONIQRrpv4C4ofpBMG0AAjWLnbKyvraSBBMCykwfsu+XzXwa2qvOU8MfdY2AMG2YMjD3XVpAxARFtzZKQdY2gCEd0+jjBfSbblHAwS+bEjbsF/A3Gl5kRm4e4ACcUxaG2YeI5vfJiYFtHyQKgd7MfB6VNhNEgBQbzY1QEr9ZgRz1T9aKiRqt5wQEVb5LIAAAAAElFTkSuQmCC' />
            </div>
            <script type='text/javascript'>
                var sanitizedLanguage = navigator.language.trim().substring(0,2);
                if (sanitizedLanguage.length !== 2 || sanitizedLanguage === 'en') {
                    document.getElementById('please-wait').innerHTML += '<p>Please wait while the application is loaded.</p>';
                    document.getElementById('error').innerHTML += '<p>An error has occurred. Please try again later or reboot the machine.</p>';
                }
                var intervalCounter = 0; 
                var redirectToAuth = function() { 
                    window.location = '~~authAppUrl~~'; 
                }; 
                var getHealthCheck = function() { 
                var healthCheckUrl = '~~healthCheckUrl~~' + '?no-cache=' + (Math.random() * 100).toString().replace('.', ''); 
                    if (intervalCounter <= 75) { 
                        intervalCounter++; 
                        ajax.send(healthCheckUrl, redirectToAuth); 
                    } else { 
                        document.getElementById('please-wait').classList.add('hide'); 
                        document.getElementById('error').classList.remove('hide'); 
                        clearInterval(healthCheckInterval); 
                    }
                }
                var healthCheckInterval = setInterval(getHealthCheck, 2500); 
                window.onerror = function (message, file, line, col, error) {
                    var errorDetails = { message: message, stackTrace: error };
                    console.log('Error details: ' + JSON.stringify(errorDetails));
                };
                window.addEventListener('error',
                    function (e) {
                        console.log('Error details: ' + JSON.stringify(e.error));
                    });
            </script>
            </body>
            </html>";
            // The no-cache suffix turns Math.random()*100 into digits by deleting the decimal
            // point, e.g. 42.137 becomes '42137', so each poll uses a distinct URL. Requests are
            // not serialized: a reply slower than 2.5 seconds overlaps the next poll, and the
            // first 200 to arrive triggers the redirect. Both window.onerror and the error
            // listener only write to the console; they neither stop polling nor reveal the error
            // block. The ~~authAppUrl~~ and ~~healthCheckUrl~~ tokens leave this method verbatim,
            // so unless they are replaced before serving, the browser requests the token text as
            // relative URLs.
            return htmlString;
        }
    }
}
