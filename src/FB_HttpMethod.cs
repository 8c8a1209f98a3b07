/*
 * HTTP verbs for requests: GET, POST or DELETE.
 */
using UnityEngine;

public enum FB_HttpMethod {
	GET 	= 0,
	POST 	= 1,
	DELETE 	= 2
}
