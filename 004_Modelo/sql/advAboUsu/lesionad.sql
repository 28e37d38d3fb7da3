-- advAboUsu: the injured parties of a case (insurance claims), by case (inumexp, iyear) and line.
CREATE TABLE [dbo].[lesionad] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [linea] int NOT NULL,
    [ciaseguros] nvarchar(255) NULL,
    [ciapropia] smallint NULL,
    [lesionado] nvarchar(255) NULL,
    [dni] nvarchar(255) NULL,
    [telefono] nvarchar(255) NULL,
    [fechanac] datetime NULL,
    [domicilio] nvarchar(255) NULL,
    [poblacion] nvarchar(255) NULL,
    [provincia] nvarchar(255) NULL,
    [cpostal] nvarchar(255) NULL,
    CONSTRAINT [PK_lesionad] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC, [linea] ASC)
)
GO
