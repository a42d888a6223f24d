// Client core of the AjaxPro stand-in. AjaxPro.register makes the object Namespace.Class whose functions call the
// page's [AjaxMethod] methods: Class.Method(arg1, ..., callback) calls back with res (res.value, res.error).
var AjaxPro = {
    invoke: function (url, method, args, callback) {
        var xhr = window.XMLHttpRequest ? new XMLHttpRequest() : new ActiveXObject("Microsoft.XMLHTTP");
        var result = function () {
            var res = { value: null, error: null };
            try {
                var answer = JSON.parse(xhr.responseText);
                res.value = answer.value;
                res.error = answer.error;
            } catch (e) {
                res.error = { Message: xhr.responseText };
            }
            return res;
        };
        xhr.open("POST", url, true);
        xhr.setRequestHeader("Content-Type", "application/json; charset=utf-8");
        xhr.setRequestHeader("X-AjaxPro-Method", method);
        xhr.onreadystatechange = function () {
            if (xhr.readyState == 4) callback(result());
        };
        xhr.send(JSON.stringify(args));
    },
    register: function (typeName, url, methods) {
        var obj = window, parts = typeName.split(".");
        for (var i = 0; i < parts.length; i++) {
            obj = obj[parts[i]] = obj[parts[i]] || {};
        }
        for (var name in methods) {
            obj[name] = (function (method, params) {
                return function () {
                    var args = {};
                    for (var j = 0; j < params.length; j++) args[params[j]] = arguments[j];
                    AjaxPro.invoke(url, method, args, arguments[params.length]);
                };
            })(name, methods[name]);
        }
    }
};
