// Stand-in for WebXml.com.cn's IpAddressSearchWebService
// (http://webservice.webxml.com.cn/WebServices/IpAddressSearchWebService.asmx), which cannot be reached here:
// it answers the SOAP 1.1 getCountryCityByIp on loopback, the lookup handed to the ip2region package.
const http = require('http');
const IP2Region = require('ip2region').default;

const PORT = 8642;
const query = new IP2Region({ disableIpv6: true });

function escape(text) {
  return text.replace(/[<>&]/g, c => ({ '<': '&lt;', '>': '&gt;', '&': '&amp;' })[c]);
}

// where the address is, e.g. "中国 广东省深圳市 阿里云"; an address in no country is an error answer
function locate(ip) {
  const place = query.search(ip);
  if (!place || !place.country) return `IP地址错误:${ip}，请正确输入一个IP地址。`;
  return [place.country, place.province + place.city, place.isp].filter(Boolean).join(' ');
}

function envelope(body) {
  return '<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
    + `<soap:Body>${body}</soap:Body></soap:Envelope>`;
}

http.createServer((request, response) => {
  let body = '';
  request.setEncoding('utf8');
  request.on('data', chunk => { body += chunk; });
  request.on('end', () => {
    response.setHeader('Content-Type', 'text/xml; charset=utf-8');
    if (request.method !== 'POST' || request.headers.soapaction !== '"http://WebXml.com.cn/getCountryCityByIp"') {
      response.statusCode = 500;
      response.end(envelope('<soap:Fault><faultcode>soap:Client</faultcode>'
        + `<faultstring>${escape(`Server did not recognize the value of HTTP Header SOAPAction: ${request.headers.soapaction}.`)}</faultstring></soap:Fault>`));
      return;
    }
    const ip = (/<(?:\w+:)?theIpAddress[^>]*>([^<]*)</.exec(body) || [])[1] || '';
    response.end(envelope('<getCountryCityByIpResponse xmlns="http://WebXml.com.cn/"><getCountryCityByIpResult>'
      + `<string>${escape(ip)}</string><string>${escape(locate(ip))}</string>`
      + '</getCountryCityByIpResult></getCountryCityByIpResponse>'));
  });
}).listen(PORT, '127.0.0.1', () => console.log(`IpAddressSearchWebService stand-in on http://127.0.0.1:${PORT}`));
