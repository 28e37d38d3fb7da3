-- advAboUsu: the company's users (usuarios), each with its fees per hour; a worker's client record links to one by clientes.codsubusu.
CREATE TABLE [dbo].[subusu] (
    [backcolor] int NULL,
    [ContExh] int NULL,
    [ContExp] int NULL,
    [ContVar] int NULL,
    [costehora] decimal(18, 4) NULL,
    [costehoraextra] decimal(18, 4) NULL,
    [costekm] decimal(18, 4) NULL,
    [costemaxdietas] decimal(18, 4) NULL,
    [honohora] decimal(18, 4) NULL,
    [HonoHora10] decimal(18, 4) NULL,
    [HonoHora2] decimal(18, 4) NULL,
    [HonoHora3] decimal(18, 4) NULL,
    [HonoHora4] decimal(18, 4) NULL,
    [HonoHora5] decimal(18, 4) NULL,
    [HonoHora6] decimal(18, 4) NULL,
    [HonoHora7] decimal(18, 4) NULL,
    [HonoHora8] decimal(18, 4) NULL,
    [HonoHora9] decimal(18, 4) NULL,
    [icodsubusu] int NOT NULL,
    [nombre] nvarchar(255) NULL,
    [pordesviacion] int NULL,
    [anotarTiempoActuacion] nvarchar(255) NULL,
    CONSTRAINT [PK_subusu] PRIMARY KEY CLUSTERED ([icodsubusu] ASC)
)
GO
